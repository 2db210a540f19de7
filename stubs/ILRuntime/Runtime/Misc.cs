// Stand-in for the small parts of ILRuntime 2.0 the code touches: CLRBindingUtils (the list of binding registrations),
// DebugService and the Mono.Cecil symbol reader types.
using System;
using System.Collections.Generic;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.CLRBinding
{
    public static class CLRBindingUtils
    {
        static readonly List<Action<AppDomain>> actions = new List<Action<AppDomain>>();

        public static void RegisterBindingAction(Action<AppDomain> action) { if (!actions.Contains(action)) actions.Add(action); }

        // Runs every registered binding action on domain.
        public static void Initialize(AppDomain domain) { foreach (var a in actions) a(domain); }
    }
}

namespace ILRuntime.Runtime.Debugger
{
    // No interpreter runs here, so there is nothing to step through: the service says so.
    public class DebugService
    {
        internal DebugService() { }

        public void StartDebugService(int port)
        {
            UnityEngine.Debug.Log("ILRuntime debug service: port " + port + " not opened; hot-fix code runs natively and is debugged as .NET code");
        }
    }
}

namespace ILRuntime.Mono.Cecil.Cil
{
    // Given to AppDomain.LoadAssembly to have the symbol stream read.
    public interface ISymbolReaderProvider
    {
    }
}

namespace ILRuntime.Mono.Cecil.Pdb
{
    public class PdbReaderProvider : ILRuntime.Mono.Cecil.Cil.ISymbolReaderProvider
    {
    }
}
