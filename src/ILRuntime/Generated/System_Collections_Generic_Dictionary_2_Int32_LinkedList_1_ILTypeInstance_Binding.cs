/*
 * Lets interpreted script code use Dictionary<int, LinkedList<ILTypeInstance>> by registering
 * native handlers for its Keys getter, indexer, Clear, ContainsKey, Add and parameterless
 * constructor, so calls run the real CLR members directly. Register must run against an AppDomain
 * before script code calls these members. Each handler reads its arguments off the interpreter's
 * evaluation stack, where the instance sits below its arguments. It pulls object references out of
 * the managed object list, releases their slots and calls the dictionary member. It then writes
 * any result into the slot the instance occupied and returns the new stack top.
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
    internal class System_Collections_Generic_Dictionary_2_Int32_LinkedList_1_ILTypeInstance_Binding
    {
        /// <summary>
        /// Each lookup pairs a member name with its exact parameter types and passes the found
        /// MethodBase, together with its handler, to RegisterCLRMethodRedirection.
        /// </summary>
        public static unsafe void Register(AppDomain app)
        {
            // DeclaredOnly limits lookup to members defined on the closed dictionary type itself,
            // and the exact parameter arrays pick a single overload, for example the indexer
            // getter that takes one int.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(Dictionary<int, LinkedList<ILTypeInstance>>);
            args = new Type[0];
            method = type.GetMethod("get_Keys", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Keys_0);
            args = new Type[] { typeof(int) };
            method = type.GetMethod("get_Item", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Item_1);
            args = new Type[0];
            method = type.GetMethod("Clear", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Clear_2);
            args = new Type[] { typeof(int) };
            method = type.GetMethod("ContainsKey", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ContainsKey_3);
            args = new Type[] { typeof(int), typeof(LinkedList<ILTypeInstance>) };
            method = type.GetMethod("Add", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Add_4);
            args = new Type[0];
            // The constructor is looked up with an empty parameter list, so only the parameterless
            // overload gets this handler.
            method = type.GetConstructor(flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Ctor_0);
        }

        private static unsafe StackObject* get_Keys_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            // With no arguments the instance is the top slot, so esp-1 is both where it is read
            // and where the KeyCollection result is written.
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            Dictionary<int, LinkedList<ILTypeInstance>> instance = (Dictionary<int, LinkedList<ILTypeInstance>>)typeof(Dictionary<int, LinkedList<ILTypeInstance>>).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack), Extensions.TypeFlags.Default);
            // The instance's slot is released before the result is pushed into that same slot.
            __intp.Free(ptr);
            Dictionary<int, LinkedList<ILTypeInstance>>.KeyCollection result = instance.Keys;
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        private static unsafe StackObject* get_Item_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            // The stack is [instance, key]: the key is at esp-1 and the instance at esp-2, which
            // becomes the return slot.
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            // The int key is stored inline in the slot's Value, so it needs no lookup in the
            // managed list and no Free.
            int key = ptr->Value;
            ptr = ILIntepreter.Minus(__esp, 2);
            Dictionary<int, LinkedList<ILTypeInstance>> instance = (Dictionary<int, LinkedList<ILTypeInstance>>)typeof(Dictionary<int, LinkedList<ILTypeInstance>>).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack), Extensions.TypeFlags.Default);
            __intp.Free(ptr);
            // The indexer throws KeyNotFoundException when the key is absent, and that exception
            // leaves this handler.
            LinkedList<ILTypeInstance> result = instance[key];
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        private static unsafe StackObject* Clear_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            Dictionary<int, LinkedList<ILTypeInstance>> instance = (Dictionary<int, LinkedList<ILTypeInstance>>)typeof(Dictionary<int, LinkedList<ILTypeInstance>>).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack), Extensions.TypeFlags.Default);
            __intp.Free(ptr);
            instance.Clear();
            // Clear returns nothing, so the stack top drops back to the instance's slot, popping
            // the receiver without pushing a value.
            return ret;
        }

        private static unsafe StackObject* ContainsKey_3(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            int key = ptr->Value;
            ptr = ILIntepreter.Minus(__esp, 2);
            Dictionary<int, LinkedList<ILTypeInstance>> instance = (Dictionary<int, LinkedList<ILTypeInstance>>)typeof(Dictionary<int, LinkedList<ILTypeInstance>>).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack), Extensions.TypeFlags.Default);
            __intp.Free(ptr);
            bool result = instance.ContainsKey(key);
            // The bool goes back as an Integer slot holding 1 or 0, and ret+1 makes that slot the
            // new top.
            ret->ObjectType = ObjectTypes.Integer;
            ret->Value = result ? 1 : 0;
            return ret + 1;
        }

        private static unsafe StackObject* Add_4(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            // The stack is [instance, key, value], with value at esp-1, key at esp-2 and instance
            // at esp-3, and the arguments are read from the top down.
            StackObject* ret = ILIntepreter.Minus(__esp, 3);
            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            LinkedList<ILTypeInstance> value = (LinkedList<ILTypeInstance>)typeof(LinkedList<ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack), Extensions.TypeFlags.Default);
            __intp.Free(ptr);
            ptr = ILIntepreter.Minus(__esp, 2);
            int key = ptr->Value;
            ptr = ILIntepreter.Minus(__esp, 3);
            Dictionary<int, LinkedList<ILTypeInstance>> instance = (Dictionary<int, LinkedList<ILTypeInstance>>)typeof(Dictionary<int, LinkedList<ILTypeInstance>>).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack), Extensions.TypeFlags.Default);
            __intp.Free(ptr);
            // Dictionary.Add throws ArgumentException if the key is already present, and its void
            // result leaves the stack top at the instance's former slot.
            instance.Add(key, value);
            return ret;
        }

        private static unsafe StackObject* Ctor_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            // No instance or arguments are on the stack, so the new dictionary is pushed at esp
            // itself, growing the stack by one.
            StackObject* ret = ILIntepreter.Minus(__esp, 0);
            Dictionary<int, LinkedList<ILTypeInstance>> result = new Dictionary<int, LinkedList<ILTypeInstance>>();
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }
    }
}
