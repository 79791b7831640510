// Stand-in for protection calls of the program that are not in the first commit and that some of
// part 004's controls make first in their constructors: TickerChart_SecurityModule.VMProtected
// .Begin(), TickerToolsBox.ttb.Load_Controls() and PaintingPatch.INITIALIZER.init(). They do
// nothing.
public static class TickerChart_SecurityModule
{
    public static class VMProtected
    {
        public static void Begin()
        {
        }
    }
}

public class TickerToolsBox
{
    public static readonly TickerToolsBox ttb = new TickerToolsBox();

    public void Load_Controls()
    {
    }
}

public class PaintingPatch
{
    public static readonly PaintingPatch INITIALIZER = new PaintingPatch();

    public void init()
    {
    }
}

namespace Common
{
    // Stand-in for the protection call Common.KeyCheckUtils.PermissionCheckingUtils
    // .EstimatePermmison() that some of part 004's controls make when they are used; its body is not
    // in the first commit, and no caller reads a result from it. It does nothing.
    public static class KeyCheckUtils
    {
        public static class PermissionCheckingUtils
        {
            public static void EstimatePermmison()
            {
            }
        }
    }
}

namespace FenvoVo
{
    // Stand-ins for the protection calls FenvoVo.AssemblyHelper.Load(), Helpers.RequiredClasses
    // .load() and Utils.ValidateWindow() that more of part 004's controls make first in their
    // constructors; their bodies are not in the first commit and no caller reads a result. They do
    // nothing.
    public static class AssemblyHelper
    {
        public static void Load()
        {
        }
    }

    public static class Helpers
    {
        public static class RequiredClasses
        {
            public static void load()
            {
            }
        }
    }

    public static class Utils
    {
        public static void ValidateWindow()
        {
        }
    }
}
