// Stand-in for ILRuntime 2.0's ILRuntime.CLR.Method: IMethod, ILMethod (a method of a hot-fix type) and CLRMethod
// (a method of a CLR type). Both wrap the reflection method, since .NET's loader made the hot-fix types real types.
using System;
using System.Linq;
using System.Reflection;
using ILRuntime.CLR.TypeSystem;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.CLR.Method
{
    public interface IMethod
    {
    }

    public class ILMethod : IMethod
    {
        internal readonly MethodBase method;
        internal ILMethod(MethodBase method) { this.method = method; }
    }

    public class CLRMethod : IMethod
    {
        internal readonly MethodBase method;
        readonly AppDomain domain;

        internal CLRMethod(MethodBase method, AppDomain domain)
        {
            this.method = method;
            this.domain = domain;
        }

        // The type arguments of a generic method instance, null otherwise.
        public IType[] GenericArguments
        {
            get { return method.IsGenericMethod ? method.GetGenericArguments().Select(domain.GetType).ToArray() : null; }
        }
    }
}
