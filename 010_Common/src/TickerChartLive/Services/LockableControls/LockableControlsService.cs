/*
 * Keeps registered lockable controls keyed by their HashCode and sets each one's lock icon from
 * AuthorizationService, showing it when the feature is not authorized. HandleAfterLogin recomputes
 * every registered control. AuthorizationService.CreateInstance must run before Register or
 * HandleAfterLogin.
 */
using System.Collections.Generic;
using Common;
using Common.LockableControls;

namespace TickerChartLive.Services.LockableControls
{
    public class LockableControlsService
    {
        private Dictionary<string, ILockableControl> lockableControls;

        public static LockableControlsService Instance
        {
            // Created on first access.
            get { return instance ?? (instance = new LockableControlsService()); }
        }
        private static LockableControlsService instance;

        private LockableControlsService()
        {
            lockableControls = new Dictionary<string, ILockableControl>();
        }

        public void Register(ILockableControl lockableControl)
        {
            // Registering again with the same HashCode replaces the earlier control.
            lockableControls[lockableControl.HashCode] = lockableControl;
            lockableControl.ShowLockIcon = !AuthorizationService.Instance.IsAuthorized(lockableControl.FeatureType);
        }
        public void UnRegister(ILockableControl lockableControl)
        {
            // An unknown HashCode is ignored.
            if (lockableControls.ContainsKey(lockableControl.HashCode))
            {
                lockableControls.Remove(lockableControl.HashCode);
            }
        }

        public void HandleAfterLogin()
        {
            foreach (var controlPair in lockableControls)
            {
                var featureType = controlPair.Value.FeatureType;
                controlPair.Value.ShowLockIcon = !AuthorizationService.Instance.IsAuthorized(featureType);
            }
        }
    }
}
