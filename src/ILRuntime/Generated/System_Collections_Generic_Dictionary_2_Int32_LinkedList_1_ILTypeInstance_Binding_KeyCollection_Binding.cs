/*
 * Registers a native handler for GetEnumerator on the key collection of Dictionary<int,
 * LinkedList<ILTypeInstance>>, so script code can iterate the keys returned by that dictionary's
 * Keys property. The handler takes the collection from the interpreter stack, releases its slot
 * and pushes the enumerator into that same slot.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Generated
{
    using Extensions = ILRuntime.CLR.Utils.Extensions;
    internal class System_Collections_Generic_Dictionary_2_Int32_LinkedList_1_ILTypeInstance_Binding_KeyCollection_Binding
    {
        public static unsafe void Register(AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(Dictionary<int, LinkedList<ILTypeInstance>>.KeyCollection);
            args = new Type[0];
            method = type.GetMethod("GetEnumerator", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetEnumerator_0);
        }

        private static unsafe StackObject* GetEnumerator_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            // The collection is the only stack entry, so esp-1 is both the source of the receiver
            // and the slot for the result.
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            Dictionary<int, LinkedList<ILTypeInstance>>.KeyCollection instance = (Dictionary<int, LinkedList<ILTypeInstance>>.KeyCollection)typeof(Dictionary<int, LinkedList<ILTypeInstance>>.KeyCollection).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack), Extensions.TypeFlags.Default);
            __intp.Free(ptr);
            // KeyCollection.Enumerator is a struct, so passing it to PushObject as an object boxes
            // it.
            Dictionary<int, LinkedList<ILTypeInstance>>.KeyCollection.Enumerator result = instance.GetEnumerator();
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }
    }
}
