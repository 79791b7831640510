// Plain stand-in for the outside "Arabic.Tawqeet" library (no registry serves it): the account
// service initializes it once before its loader is made; here there is nothing to set up.
namespace Arabic.Tawqeet
{
    public static class Implementation
    {
        public static void Initialize()
        {
        }
    }
}
