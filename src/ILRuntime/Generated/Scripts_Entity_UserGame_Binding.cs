/*
 * Lets interpreted script code read seven properties of a host object directly, without going
 * through reflection for each call. Register looks up each parameterless getter and ties it to one
 * of the static handlers below. Each handler finds the object on the interpreter's evaluation
 * stack, reads one property from it and writes the result back into that same stack slot.
 * Integer-like values are stored inline in the slot. The two string-typed results are pushed as
 * managed object references.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Generated
{
    /// <summary>
    /// Holds only static members: the registration routine and one stack handler per redirected
    /// getter.
    /// </summary>
    class Scripts_Entity_UserGame_Binding
    {
        /// <summary>
        /// Must run on the domain before script code calls these getters, since calls are only
        /// redirected once the method is registered.
        /// </summary>
        public unsafe static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits the lookup to getters declared on this type itself, not
            // inherited ones, and Instance|Static lets either kind match.
            BindingFlags flag = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly;
            System.Reflection.MethodBase method;
            System.Type[] args;
            System.Type type = typeof(Scripts.Entity.UserGame);
            // An empty Type array makes GetMethod pick the overload that takes no parameters,
            // which is how property getters are shaped.
            args = new System.Type[]{};
            method = type.GetMethod("get_difflevel", flag, null, args, null);
            // From here on, a script call to this getter jumps straight to get_difflevel_0 with
            // the interpreter's stack pointer.
            app.RegisterCLRMethodRedirection(method, get_difflevel_0);
            args = new System.Type[]{};
            method = type.GetMethod("get_traintime", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_traintime_1);
            args = new System.Type[]{};
            method = type.GetMethod("get_playtime", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_playtime_2);
            args = new System.Type[]{};
            method = type.GetMethod("get_gameid", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_gameid_3);
            args = new System.Type[]{};
            method = type.GetMethod("get_typeid", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_typeid_4);
            args = new System.Type[]{};
            method = type.GetMethod("get_gamename", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_gamename_5);
            args = new System.Type[]{};
            method = type.GetMethod("get_szProcessName", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_szProcessName_6);
        }

        /// <summary>
        /// A getter has no explicit arguments, so the only stack input is the instance, which sits
        /// one slot below the stack top.
        /// </summary>
        static unsafe ILRuntime.Runtime.Stack.StackObject* get_difflevel_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // The result reuses the slot the instance came from, so the call pops one value and
            // pushes one. For example, with the instance at slot n, esp is n+1, __ret is n, and
            // n+1 is returned.
            ILRuntime.Runtime.Stack.StackObject* __ret = ILIntepreter.Minus(__esp, 1);


            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // Turns the stack slot back into a CLR object, then casts it to the host type the
            // getter is declared on.
            Scripts.Entity.UserGame instance_of_this_method = (Scripts.Entity.UserGame)typeof(Scripts.Entity.UserGame).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Frees the slot before it is overwritten, which releases any managed-stack reference
            // the instance held. The instance has already been copied into a local, so it stays
            // usable.
            __intp.Free(ptr_of_this_method);

            // Stored without a cast, so the property's type must convert implicitly to the slot's
            // Value field.
            var result_of_this_method = instance_of_this_method.difflevel;

            // The type tag has to be set along with Value so the interpreter reads the slot as an
            // inline integer and not as an object reference.
            __ret->ObjectType = ILRuntime.Runtime.Stack.ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            // Returns the slot just above the result, which becomes the new stack top.
            return __ret + 1;
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* get_traintime_1(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // Same slot reuse as get_difflevel_0: one slot in, one slot out.
            ILRuntime.Runtime.Stack.StackObject* __ret = ILIntepreter.Minus(__esp, 1);


            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserGame instance_of_this_method = (Scripts.Entity.UserGame)typeof(Scripts.Entity.UserGame).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.traintime;

            // Stored inline as an integer, with no explicit conversion.
            __ret->ObjectType = ILRuntime.Runtime.Stack.ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* get_playtime_2(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILIntepreter.Minus(__esp, 1);


            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserGame instance_of_this_method = (Scripts.Entity.UserGame)typeof(Scripts.Entity.UserGame).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.playtime;

            // Stored inline as an integer, with no explicit conversion.
            __ret->ObjectType = ILRuntime.Runtime.Stack.ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* get_gameid_3(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILIntepreter.Minus(__esp, 1);


            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserGame instance_of_this_method = (Scripts.Entity.UserGame)typeof(Scripts.Entity.UserGame).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.gameid;

            __ret->ObjectType = ILRuntime.Runtime.Stack.ObjectTypes.Integer;
            // The explicit cast converts whatever type the property has into the integer slot
            // value.
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* get_typeid_4(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILIntepreter.Minus(__esp, 1);


            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserGame instance_of_this_method = (Scripts.Entity.UserGame)typeof(Scripts.Entity.UserGame).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.typeid;

            __ret->ObjectType = ILRuntime.Runtime.Stack.ObjectTypes.Integer;
            // Explicit int conversion, as in get_gameid_3, before the value is stored inline.
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* get_gamename_5(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILIntepreter.Minus(__esp, 1);


            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserGame instance_of_this_method = (Scripts.Entity.UserGame)typeof(Scripts.Entity.UserGame).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.gamename;

            // A string result cannot live inline in the slot, so PushObject stores it through the
            // managed object list and returns the next free slot pointer.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* get_szProcessName_6(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILIntepreter.Minus(__esp, 1);


            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserGame instance_of_this_method = (Scripts.Entity.UserGame)typeof(Scripts.Entity.UserGame).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.szProcessName;

            // Same reference push as get_gamename_5: the slot at __ret ends up referring to the
            // pushed object, and the pointer above it is returned.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }



    }
}
