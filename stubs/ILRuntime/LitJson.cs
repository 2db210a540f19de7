// Stand-in for the one member of LitJson (ILRuntime's LitJson fork) that the code calls. The fork registers there the
// redirections of its generic JsonMapper methods; this JsonMapper has no other members, so there is nothing to redirect.
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace LitJson
{
    public static class JsonMapper
    {
        public static void RegisterILRuntimeCLRRedirection(AppDomain appdomain)
        {
        }
    }
}
