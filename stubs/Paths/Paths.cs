// Stand-in for Paths.enterMethod(), a tracing hook that the publish-chart drawings call when
// they are built; the tool behind it is not in the first commit. It records nothing.
internal static class Paths
{
    internal static void enterMethod()
    {
    }
}
