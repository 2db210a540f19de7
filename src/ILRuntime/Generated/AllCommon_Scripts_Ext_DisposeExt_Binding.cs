/*
 * Lets interpreted scripts call the generic DisposeExt.TryDispose, closed over TcpClient, as a
 * direct native call. Register runs against the AppDomain: it groups every public generic method
 * definition of DisposeExt by name, picks the TryDispose overload whose signature fits TcpClient,
 * closes it and binds it to TryDispose_0. At call time TryDispose_0 takes the TcpClient argument
 * off the interpreter stack, runs the real method and writes the returned client back into the
 * same slot.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Reflection;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
namespace ILRuntime.Runtime.Generated
{
    unsafe class AllCommon_Scripts_Ext_DisposeExt_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            Type type = typeof(global::AllCommon.Scripts.Ext.DisposeExt);
            MethodBase method;
            Type[] args;
            // Overloads share a name, so each name maps to a list; GetMethods returns only public
            // members, so non-public generic methods never enter this map.
            var genericMethods = new Dictionary<string, List<MethodInfo>>();
            List<MethodInfo> methodList = null;
            MethodInfo[] methods;
            methods = type.GetMethods();
            for (int i = 0; i < methods.Length; i++)
            {
                MethodInfo candidate = methods[i];
                bool isGenericMethodDefinition = candidate.IsGenericMethodDefinition;
                if (isGenericMethodDefinition)
                {
                    bool notListed = !genericMethods.TryGetValue(candidate.Name, out methodList);
                    if (notListed)
                    {
                        methodList = new List<MethodInfo>();
                        genericMethods[candidate.Name] = methodList;
                    }
                    methodList.Add(candidate);
                }
            }
            // args is used twice: as the type arguments that are matched against the definition
            // and as the arguments passed to MakeGenericMethod.
            args = new Type[] { typeof(TcpClient) };
            bool found = genericMethods.TryGetValue("TryDispose", out methodList);
            if (found)
            {
                for (int j = 0; j < methodList.Count; j++)
                {
                    MethodInfo methodInfo = methodList[j];
                    // A candidate fits only if substituting TcpClient for its type parameter gives
                    // a TcpClient return type and a single TcpClient parameter. The first fit is
                    // registered and the loop stops; if nothing fits, no redirection is added.
                    bool matches = ILRuntime.CLR.Utils.Extensions.MatchGenericParameters(methodInfo, args, typeof(TcpClient), new Type[]
                    {
                        typeof(TcpClient)
                    });
                    if (matches)
                    {
                        method = methodInfo.MakeGenericMethod(args);
                        app.RegisterCLRMethodRedirection(method, new ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate(AllCommon_Scripts_Ext_DisposeExt_Binding.TryDispose_0));
                        break;
                    }
                }
            }
        }
        private static StackObject* TryDispose_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // With one argument, Minus(__esp, 1) is that argument's slot, and both pointers name
            // it. The result overwrites the argument, so the returned pointer leaves exactly one
            // value on the stack.
            StackObject* ptr_of_this_method2 = ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            TcpClient @this = (TcpClient)typeof(TcpClient).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            TcpClient result_of_this_method = global::AllCommon.Scripts.Ext.DisposeExt.TryDispose<TcpClient>(@this);
            object obj = result_of_this_method;
            // An adaptor wraps a script object; pushing its ILInstance hands the script its own
            // object instead of the wrapper.
            bool isAdaptor = obj is CrossBindingAdaptorType;
            StackObject* result;
            if (isAdaptor)
            {
                result = ILIntepreter.PushObject(ptr_of_this_method2, __mStack, ((CrossBindingAdaptorType)obj).ILInstance);
            }
            else
            {
                result = ILIntepreter.PushObject(ptr_of_this_method2, __mStack, result_of_this_method);
            }
            return result;
        }
    }
}
