/*
 * Runs a supplied delegate against a parameter dictionary, records whether its result counts as
 * success, and retries once after a session expiry. Perform clears both flags, invokes MethodName
 * and judges the result by ValidationType. A RestException whose Www-Authenticate header contains
 * invalid_token raises SessionExpired, so a handler can supply a new token. The call is repeated
 * only if that handler reports success. Exceptions other than RestException are logged and yield
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ServerLogger;
using TickerChartLive.Loaders.Trading.Nordevio.Responses;
using TickerChartLive.Loaders.Http;

namespace TickerChartLive.Loaders.Trading.Nordevio;

public class NordevioHttpDataRequest
{
    #region Public Delegates
    /// <summary>
    /// Receives the Parameters dictionary and returns the raw response that CheckIfSuccess then
    /// inspects.
    /// </summary>
    public delegate object DelegateMethodName(Dictionary<string, object> args);

    /// <summary>
    /// Handlers fill Token and IsSuccess on the event args; the retry in Perform depends on
    /// IsSuccess.
    /// </summary>
    public event EventHandler<NordevioSessionExpiredEventArgs> SessionExpired;
    #endregion

    #region Public Properties
    public bool IsSessionExpired { get; private set; }
    public bool IsSuccess { get; private set; }

    /// <summary>
    /// Only NordevioLoaderBaseResponse makes CheckIfSuccess read the response's isSuccess flag; any
    /// other value accepts every non-null response.
    /// </summary>
    public JalteriaDataRequestValidationType ValidationType { get; set; }

    public DelegateMethodName MethodName { get; set; }

    public Dictionary<string, object> Parameters { get; set; }
    #endregion

    #region Public Constructors
    public NordevioHttpDataRequest()
    {
        this.Parameters = new Dictionary<string, object>();
        this.ValidationType = JalteriaDataRequestValidationType.NordevioLoaderBaseResponse;
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// MethodName must be set first: a null delegate throws NullReferenceException, which the
    /// general catch logs before returning null.
    /// </summary>
    public object Perform()
    {
        object response = null;
        this.IsSuccess = false;
        this.IsSessionExpired = false;

        try
        {
            response = this.MethodName(this.Parameters);
            this.IsSuccess = CheckIfSuccess(response);
            this.IsSessionExpired = false;

            return response;
        }
        catch (RestException ex)
        {
            this.IsSessionExpired = CheckIfSessionExpired(ex);
            // The retry happens at most once. A second expiry only leaves IsSessionExpired true
            // and returns null, without raising the event again.
            if (this.IsSessionExpired == true && OnSeesionExpired() == true)
            {
                try
                {
                    response = this.MethodName(this.Parameters);
                    this.IsSuccess = CheckIfSuccess(response);
                    this.IsSessionExpired = false;

                    return response;
                }
                catch(RestException ex2)
                {
                    this.IsSessionExpired = CheckIfSessionExpired(ex2);
                    this.IsSuccess = false;
                    response = null;
                }
                catch (Exception ex2)
                {
                    ServerLogger.Instance.LogError(ex2);
                    this.IsSessionExpired = false;
                    this.IsSuccess = false;
                    response = null;
                }
            }
        }
        catch (Exception ex)
        {
            ServerLogger.Instance.LogError(ex);
            this.IsSessionExpired = false;
            this.IsSuccess = false;
            response = null;
        }

        return response;
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// The cast throws if the response is not a NordevioLoaderBaseResponse. That exception reaches
    /// the general catch, which logs it and returns null.
    /// </summary>
    private bool CheckIfSuccess(object respopnse)
    {
        if (respopnse == null) return false;
        if (this.ValidationType == JalteriaDataRequestValidationType.NordevioLoaderBaseResponse)
            return ((NordevioLoaderBaseResponse)respopnse).isSuccess;
        else
            return true;
    }

    private bool CheckIfSessionExpired(RestException ex)
    {
        // Without a response or headers the failure cannot be tied to an expired token.
        if (ex.Response == null) return false;
        if (ex.Response.Headers == null) return false;
        foreach (var header in ex.Response.Headers)
        {
            // Only the first matching header is examined. Its name is compared ignoring case, but
            // invalid_token must match case exactly.
            if(string.Equals(header.Name, "Www-Authenticate", StringComparison.InvariantCultureIgnoreCase) == true)
            {
                return header.Value.ToString().Contains("invalid_token");
            }
        }

        return false;
    }

    private bool OnSeesionExpired()
    {
        var args = new NordevioSessionExpiredEventArgs();

        // With no subscriber the args keep their initial values, and the retry depends on the
        // IsSuccess they start with.
        this.SessionExpired?.Invoke(this, args);
        
        // The token is replaced only when the call already carries one (under the key the
        // requests read it by). It is never added otherwise.
        if (this.Parameters.ContainsKey(NordevioConstantsHolder.BearerAuthorizationKey) == true)
        {
            this.Parameters[NordevioConstantsHolder.BearerAuthorizationKey] = args.Token;
        }

        return args.IsSuccess;
    }
    #endregion
}
