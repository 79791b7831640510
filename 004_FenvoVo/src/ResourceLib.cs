namespace FenvoVo
{
    /// <summary>
    /// Keys shared by the resource lists; KEY_ALL marks the "all" entry that stands for every
    /// other entry of a list.
    /// </summary>
    public static class ResourceLib
    {
        public const string KEY_ALL = "ALL";
    }
}
