/*
 * Lets ILRuntime-interpreted code call five members of Dictionary<UInt32,
 * XArray<Action<IMessage>>> directly instead of through reflection: TryGetValue, Add,
 * GetEnumerator, Clear and the capacity constructor. Register looks each member up on the closed
 * generic type and pairs it with a static redirect, so after it runs each interpreted call to that
 * member lands in the matching function below. Each redirect reads its arguments off the
 * interpreter's evaluation stack, runs the real Dictionary member, frees the consumed slots and
 * leaves any result where the first argument was. On that stack the last argument sits just below
 * __esp and the instance, when there is one, sits deepest.
 */
namespace ILRuntime.Runtime.Generated
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using ILRuntime.CLR.Utils;
    using ILRuntime.Runtime.Enviorment;

    /// <summary>
    /// Holds no state, so each redirect depends only on the interpreter, stack pointer and managed
    /// stack it is handed.
    /// </summary>
    internal class System_Collections_Generic_Dictionary_2_UInt32_XArray_1_Action_1_IMessage_Binding
    {
        public unsafe static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly keeps the lookups to members declared on the closed Dictionary type
            // itself. Public with Instance and Static lets the same flags find both the instance
            // methods and the constructor.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(System.Collections.Generic.Dictionary<System.UInt32, AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>>);
            // MakeByRefType is what matches the out parameter of TryGetValue. A plain XArray type
            // would describe a by-value signature, which the type does not declare, so GetMethod
            // would return null.
            args = new Type[]{typeof(UInt32), typeof(AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>).MakeByRefType()};
            method = type.GetMethod("TryGetValue", flag, null, args, null);
            // From here on, interpreted calls to this MethodBase are served by TryGetValue_0, and
            // each pair below follows the same pattern.
            app.RegisterCLRMethodRedirection(method, TryGetValue_0);
            args = new Type[]{typeof(UInt32), typeof(AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>)};
            method = type.GetMethod("Add", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Add_1);
            // An empty Type array selects the parameterless overload, for GetEnumerator here and
            // Clear below.
            args = new Type[]{};
            method = type.GetMethod("GetEnumerator", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetEnumerator_2);
            args = new Type[]{};
            method = type.GetMethod("Clear", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Clear_3);
            args = new Type[]{typeof(System.Int32)};
            // Only the Dictionary(int capacity) constructor is redirected by this lookup.
            method = type.GetConstructor(flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Ctor_0);
        }
        private unsafe static ILRuntime.Runtime.Stack.StackObject* TryGetValue_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // TryGetValue takes three slots: instance, key and out reference. The bool result
            // therefore lands where the instance was, three below __esp.
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // The out argument arrives as a reference slot, and RetriveObject reads what it
            // currently points at. That value is only a placeholder, since the call below
            // overwrites @value.
            AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>> @value = (AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>)typeof(AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>).CheckCLRTypes(__intp.RetriveObject(ptr_of_this_method, __mStack));
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            // The key slot's Value is converted straight to UInt32. In an unchecked context a slot
            // holding -1 gives key 4294967295, so keys above Int32.MaxValue round-trip.
            System.UInt32 key = (System.UInt32)ptr_of_this_method->Value;

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);
            System.Collections.Generic.Dictionary<System.UInt32, AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>> instance_of_this_method = (System.Collections.Generic.Dictionary<System.UInt32, AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>>)typeof(System.Collections.Generic.Dictionary<System.UInt32, AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>>).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            // On a miss, Dictionary sets @value to null, and that null is what the switch below
            // writes back.
            var result_of_this_method = instance_of_this_method.TryGetValue(key, out @value);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // The out value has to reach wherever the reference slot points, and the slot's
            // ObjectType names the kind of location. A type outside these four cases gets no
            // write-back.
            switch(ptr_of_this_method->ObjectType)
            {
                case ILRuntime.Runtime.Stack.ObjectTypes.StackObjectReference:
                    {
                        var ___dst = ILRuntime.Runtime.Intepreter.ILIntepreter.ResolveReference(ptr_of_this_method);
                        object ___obj = @value;
                        // Destinations typed Object or above keep their value in __mStack at the
                        // index held in dst->Value. A cross-binding adaptor is replaced by its
                        // ILInstance before it is stored there. Lower, value-typed destinations
                        // are filled by UnboxObject instead.
                        if(___dst->ObjectType >= ILRuntime.Runtime.Stack.ObjectTypes.Object)
                        {
                            if(___obj is CrossBindingAdaptorType)
                                ___obj = ((CrossBindingAdaptorType)___obj).ILInstance;
                            __mStack[___dst->Value] = ___obj;
                        }
                        else
                            ILRuntime.Runtime.Intepreter.ILIntepreter.UnboxObject(___dst, ___obj, __mStack, __domain);
                    }
                    break;
                case ILRuntime.Runtime.Stack.ObjectTypes.FieldReference:
                    {
                        // For a field reference, Value indexes the owning object in __mStack and
                        // ValueLow is the field index. Interpreted instances are set through their
                        // indexer; CLR objects are set through the CLRType the domain maps their
                        // runtime type to.
                        var ___obj = __mStack[ptr_of_this_method->Value];
                        if(___obj is ILRuntime.Runtime.Intepreter.ILTypeInstance)
                        {
                            ((ILRuntime.Runtime.Intepreter.ILTypeInstance)___obj)[ptr_of_this_method->ValueLow] = @value;
                        }
                        else
                        {
                            var t = __domain.GetType(___obj.GetType()) as ILRuntime.CLR.TypeSystem.CLRType;
                            t.SetFieldValue(ptr_of_this_method->ValueLow, ref ___obj, @value, false);
                        }
                    }
                    break;
                case ILRuntime.Runtime.Stack.ObjectTypes.StaticFieldReference:
                    {
                        // Here Value is a type id that the domain resolves, and ValueLow is the
                        // static field's index.
                        var t = __domain.GetType(ptr_of_this_method->Value);
                        if(t is ILRuntime.CLR.TypeSystem.ILType)
                        {
                            ((ILRuntime.CLR.TypeSystem.ILType)t).StaticInstance[ptr_of_this_method->ValueLow] = @value;
                        }
                        else
                        {
                            ((ILRuntime.CLR.TypeSystem.CLRType)t).SetStaticFieldValue(ptr_of_this_method->ValueLow, @value);
                        }
                    }
                    break;
                case ILRuntime.Runtime.Stack.ObjectTypes.ArrayReference:
                    {
                        // Value indexes the array object in __mStack, and ValueLow is the element
                        // to overwrite.
                        var instance_of_arrayReference = __mStack[ptr_of_this_method->Value] as AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>[];
                        instance_of_arrayReference[ptr_of_this_method->ValueLow] = @value;
                    }
                    break;
            }

            // The write-back reads the top slot's reference, so the three slots are freed only
            // after it, top first.
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);
            __intp.Free(ptr_of_this_method);

            // The bool is returned as an Integer slot holding 1 for a hit and 0 for a miss.
            // Returning __ret + 1 leaves the stack top just above that result.
            __ret->ObjectType = ILRuntime.Runtime.Stack.ObjectTypes.Integer;
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }

        private unsafe static ILRuntime.Runtime.Stack.StackObject* Add_1(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // Add also takes three slots but returns nothing, so __ret, the instance's slot,
            // becomes the new stack top.
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>> value = (AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>)typeof(AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Unlike TryGetValue, Add frees each slot as soon as its argument has been read, since
            // nothing is written back through them.
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            System.UInt32 key = (System.UInt32)ptr_of_this_method->Value;

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);
            System.Collections.Generic.Dictionary<System.UInt32, AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>> instance_of_this_method = (System.Collections.Generic.Dictionary<System.UInt32, AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>>)typeof(System.Collections.Generic.Dictionary<System.UInt32, AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>>).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);


            // Dictionary.Add throws ArgumentException if the key is already present. The three
            // slots are already freed at that point.
            instance_of_this_method.Add(key, value);

            return __ret;
        }

        private unsafe static ILRuntime.Runtime.Stack.StackObject* GetEnumerator_2(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // The instance is the only slot, so the enumerator result replaces it.
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            System.Collections.Generic.Dictionary<System.UInt32, AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>> instance_of_this_method = (System.Collections.Generic.Dictionary<System.UInt32, AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>>)typeof(System.Collections.Generic.Dictionary<System.UInt32, AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>>).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.GetEnumerator();

            // PushObject stores the enumerator at __ret and returns the stack top to continue
            // from.
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        private unsafe static ILRuntime.Runtime.Stack.StackObject* Clear_3(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // Clear takes just the instance slot and returns void, so that slot becomes the stack
            // top.
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            System.Collections.Generic.Dictionary<System.UInt32, AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>> instance_of_this_method = (System.Collections.Generic.Dictionary<System.UInt32, AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>>)typeof(System.Collections.Generic.Dictionary<System.UInt32, AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>>).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The dictionary object itself is emptied, so every holder of this instance sees no
            // entries afterwards.
            instance_of_this_method.Clear();

            return __ret;
        }


        private unsafe static ILRuntime.Runtime.Stack.StackObject* Ctor_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // A constructor call has no instance slot; the new dictionary takes the slot of its
            // single capacity argument.
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);


            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            System.Int32 @capacity = ptr_of_this_method->Value;
            // A negative capacity makes this constructor throw ArgumentOutOfRangeException. Zero
            // gives an empty dictionary that grows as entries are added.
            var result_of_this_method = new System.Collections.Generic.Dictionary<System.UInt32, AllCommon.Scripts.Collections.XArray<System.Action<Google.Protobuf.IMessage>>>(@capacity);
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
    }

}
