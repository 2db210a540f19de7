/*
 * Registers fast-path bindings with the ILRuntime AppDomain so that interpreted script code can
 * call ManagerVars.GetManagerVars and read or write twenty-one public fields of ManagerVars
 * without reflective invokes. Register looks up each member once by reflection. It then hands the
 * AppDomain a redirection delegate for the method and, for every field, an object-valued getter
 * and setter plus a pair of stack-level handlers. The object pair moves values as plain objects.
 * The stack pair reads from or writes straight into interpreter StackObject slots: references go
 * through the managed object list, and the two float fields use the raw slot value.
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
    unsafe partial class ManagerVars_Binding
    {
        /// <summary>
        /// Pairs each ManagerVars member with its handlers in this class. The numeric suffix on a
        /// field's handler names follows the order of registration here, from 0 for skinSpriteList
        /// to 20 for skinPrice. Adding a field therefore means one more lookup block here plus four
        /// handlers below with matching casts.
        /// </summary>
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits the lookups to members declared on ManagerVars itself. A field
            // or method moved to a base class, or made non-public, is not found, and GetField or
            // GetMethod then returns null instead of a member.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            FieldInfo field;
            System.Type[] args;
            // Every lookup below runs against this CLR type, and every handler casts its object
            // argument back to this same type.
            Type type = typeof(global::ManagerVars);
            // An empty argument array makes GetMethod choose the overload of GetManagerVars that
            // takes no parameters. This matches GetManagerVars_0, which takes nothing off the
            // stack.
            args = new Type[]{};
            method = type.GetMethod("GetManagerVars", flag, null, args, null);
            // After this call, interpreted calls to GetManagerVars run GetManagerVars_0 rather
            // than a reflective invoke of the method.
            app.RegisterCLRMethodRedirection(method, GetManagerVars_0);

            // The single field variable is reused for every block. Each getter, setter and binding
            // must be registered right after its own GetField, before the next lookup overwrites
            // the variable.
            field = type.GetField("skinSpriteList", flag);
            app.RegisterCLRFieldGetter(field, get_skinSpriteList_0);
            app.RegisterCLRFieldSetter(field, set_skinSpriteList_0);
            // The binding supplies the stack-level pair, which moves the value between the field
            // and an interpreter stack slot. The getter and setter registered just above instead
            // work on plain object values.
            app.RegisterCLRFieldBinding(field, CopyToStack_skinSpriteList_0, AssignFromStack_skinSpriteList_0);
            field = type.GetField("normalPlatformPre", flag);
            app.RegisterCLRFieldGetter(field, get_normalPlatformPre_1);
            app.RegisterCLRFieldSetter(field, set_normalPlatformPre_1);
            app.RegisterCLRFieldBinding(field, CopyToStack_normalPlatformPre_1, AssignFromStack_normalPlatformPre_1);
            field = type.GetField("commonPlatformGroup", flag);
            app.RegisterCLRFieldGetter(field, get_commonPlatformGroup_2);
            app.RegisterCLRFieldSetter(field, set_commonPlatformGroup_2);
            app.RegisterCLRFieldBinding(field, CopyToStack_commonPlatformGroup_2, AssignFromStack_commonPlatformGroup_2);
            field = type.GetField("grassPlatformGroup", flag);
            app.RegisterCLRFieldGetter(field, get_grassPlatformGroup_3);
            app.RegisterCLRFieldSetter(field, set_grassPlatformGroup_3);
            app.RegisterCLRFieldBinding(field, CopyToStack_grassPlatformGroup_3, AssignFromStack_grassPlatformGroup_3);
            field = type.GetField("winterPlatformGroup", flag);
            app.RegisterCLRFieldGetter(field, get_winterPlatformGroup_4);
            app.RegisterCLRFieldSetter(field, set_winterPlatformGroup_4);
            app.RegisterCLRFieldBinding(field, CopyToStack_winterPlatformGroup_4, AssignFromStack_winterPlatformGroup_4);
            field = type.GetField("spikePlatformLeft", flag);
            app.RegisterCLRFieldGetter(field, get_spikePlatformLeft_5);
            app.RegisterCLRFieldSetter(field, set_spikePlatformLeft_5);
            app.RegisterCLRFieldBinding(field, CopyToStack_spikePlatformLeft_5, AssignFromStack_spikePlatformLeft_5);
            field = type.GetField("spikePlatformRight", flag);
            app.RegisterCLRFieldGetter(field, get_spikePlatformRight_6);
            app.RegisterCLRFieldSetter(field, set_spikePlatformRight_6);
            app.RegisterCLRFieldBinding(field, CopyToStack_spikePlatformRight_6, AssignFromStack_spikePlatformRight_6);


            field = type.GetField("deathEffect", flag);
            app.RegisterCLRFieldGetter(field, get_deathEffect_7);
            app.RegisterCLRFieldSetter(field, set_deathEffect_7);
            app.RegisterCLRFieldBinding(field, CopyToStack_deathEffect_7, AssignFromStack_deathEffect_7);
            field = type.GetField("diamondPre", flag);
            app.RegisterCLRFieldGetter(field, get_diamondPre_8);
            app.RegisterCLRFieldSetter(field, set_diamondPre_8);
            app.RegisterCLRFieldBinding(field, CopyToStack_diamondPre_8, AssignFromStack_diamondPre_8);
            field = type.GetField("platformThemeSpriteList", flag);
            app.RegisterCLRFieldGetter(field, get_platformThemeSpriteList_9);
            app.RegisterCLRFieldSetter(field, set_platformThemeSpriteList_9);
            app.RegisterCLRFieldBinding(field, CopyToStack_platformThemeSpriteList_9, AssignFromStack_platformThemeSpriteList_9);
            // nextYPos and nextXPos are the only float fields here. Their stack handlers write and
            // read the slot value directly instead of passing through the managed object list.
            field = type.GetField("nextYPos", flag);
            app.RegisterCLRFieldGetter(field, get_nextYPos_10);
            app.RegisterCLRFieldSetter(field, set_nextYPos_10);
            app.RegisterCLRFieldBinding(field, CopyToStack_nextYPos_10, AssignFromStack_nextYPos_10);
            field = type.GetField("nextXPos", flag);
            app.RegisterCLRFieldGetter(field, get_nextXPos_11);
            app.RegisterCLRFieldSetter(field, set_nextXPos_11);
            app.RegisterCLRFieldBinding(field, CopyToStack_nextXPos_11, AssignFromStack_nextXPos_11);
            field = type.GetField("characterPre", flag);
            app.RegisterCLRFieldGetter(field, get_characterPre_12);
            app.RegisterCLRFieldSetter(field, set_characterPre_12);
            app.RegisterCLRFieldBinding(field, CopyToStack_characterPre_12, AssignFromStack_characterPre_12);
            field = type.GetField("jumpClip", flag);
            app.RegisterCLRFieldGetter(field, get_jumpClip_13);
            app.RegisterCLRFieldSetter(field, set_jumpClip_13);
            app.RegisterCLRFieldBinding(field, CopyToStack_jumpClip_13, AssignFromStack_jumpClip_13);
            field = type.GetField("hitClip", flag);
            app.RegisterCLRFieldGetter(field, get_hitClip_14);
            app.RegisterCLRFieldSetter(field, set_hitClip_14);
            app.RegisterCLRFieldBinding(field, CopyToStack_hitClip_14, AssignFromStack_hitClip_14);
            field = type.GetField("characterSkinSpriteList", flag);
            app.RegisterCLRFieldGetter(field, get_characterSkinSpriteList_15);
            app.RegisterCLRFieldSetter(field, set_characterSkinSpriteList_15);
            app.RegisterCLRFieldBinding(field, CopyToStack_characterSkinSpriteList_15, AssignFromStack_characterSkinSpriteList_15);
            field = type.GetField("diamondClip", flag);
            app.RegisterCLRFieldGetter(field, get_diamondClip_16);
            app.RegisterCLRFieldSetter(field, set_diamondClip_16);
            app.RegisterCLRFieldBinding(field, CopyToStack_diamondClip_16, AssignFromStack_diamondClip_16);
            field = type.GetField("fallClip", flag);
            app.RegisterCLRFieldGetter(field, get_fallClip_17);
            app.RegisterCLRFieldSetter(field, set_fallClip_17);
            app.RegisterCLRFieldBinding(field, CopyToStack_fallClip_17, AssignFromStack_fallClip_17);
            field = type.GetField("buttonClip", flag);
            app.RegisterCLRFieldGetter(field, get_buttonClip_18);
            app.RegisterCLRFieldSetter(field, set_buttonClip_18);
            app.RegisterCLRFieldBinding(field, CopyToStack_buttonClip_18, AssignFromStack_buttonClip_18);
            field = type.GetField("skinNameList", flag);
            app.RegisterCLRFieldGetter(field, get_skinNameList_19);
            app.RegisterCLRFieldSetter(field, set_skinNameList_19);
            app.RegisterCLRFieldBinding(field, CopyToStack_skinNameList_19, AssignFromStack_skinNameList_19);
            // skinPrice is a List of Int32, so even though its elements are numbers, it is bound
            // like the other reference fields, through PushObject and CheckCLRTypes.
            field = type.GetField("skinPrice", flag);
            app.RegisterCLRFieldGetter(field, get_skinPrice_20);
            app.RegisterCLRFieldSetter(field, set_skinPrice_20);
            app.RegisterCLRFieldBinding(field, CopyToStack_skinPrice_20, AssignFromStack_skinPrice_20);
        }

        /// <summary>
        /// Redirection target for the static, parameterless GetManagerVars. It takes no arguments
        /// off the stack, calls the real method and pushes the result. It returns the stack top
        /// that PushObject gives back, so the interpreter sees one value pushed by the call.
        /// </summary>
        static StackObject* GetManagerVars_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Minus steps back from __esp by the argument count to find the slot for the return
            // value. With zero arguments, __ret is __esp itself. A method with two arguments would
            // step back two slots and write its result where its first argument sat.
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);


            // The call is static, so there is no instance to pop or cast before it.
            var result_of_this_method = global::ManagerVars.GetManagerVars();

            // The result is a managed reference, so it is handed to PushObject together with
            // __mStack rather than being written into the slot directly.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }



        /// <summary>
        /// Object-valued getter for skinSpriteList. A value of o that is not a ManagerVars fails
        /// the cast with InvalidCastException, and a null o throws NullReferenceException on the
        /// field access. o is taken by ref, but these handlers never reassign it.
        /// </summary>
        static object get_skinSpriteList_0(ref object o)
        {
            return ((global::ManagerVars)o).skinSpriteList;
        }

        /// <summary>
        /// Pushes the field's current list reference into the slot at __ret. It returns the new
        /// stack top from PushObject, so reading the field counts as a single pushed value.
        /// </summary>
        static StackObject* CopyToStack_skinSpriteList_0(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).skinSpriteList;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// The cast accepts null, which clears the field. Any other list type, even
        /// List&lt;GameObject&gt;, throws InvalidCastException, because List&lt;T&gt; is invariant.
        /// </summary>
        static void set_skinSpriteList_0(ref object o, object v)
        {
            ((global::ManagerVars)o).skinSpriteList = (System.Collections.Generic.List<UnityEngine.Sprite>)v;
        }

        /// <summary>
        /// Takes the value already on the interpreter stack at ptr_of_this_method. ToObject turns
        /// the slot into an object with the help of __domain and __mStack, and CheckCLRTypes adapts
        /// it for List&lt;Sprite&gt; before the cast and store.
        /// </summary>
        static StackObject* AssignFromStack_skinSpriteList_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            System.Collections.Generic.List<UnityEngine.Sprite> @skinSpriteList = (System.Collections.Generic.List<UnityEngine.Sprite>)typeof(System.Collections.Generic.List<UnityEngine.Sprite>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).skinSpriteList = @skinSpriteList;
            // Returns the same pointer it read from, so this handler neither pops nor advances the
            // stack itself.
            return ptr_of_this_method;
        }



        /// <summary>
        /// Returns the stored GameObject reference itself, so script code and ManagerVars share one
        /// object, not copies.
        /// </summary>
        static object get_normalPlatformPre_1(ref object o)
        {
            return ((global::ManagerVars)o).normalPlatformPre;
        }

        /// <summary>
        /// Pushes normalPlatformPre the same way as the list fields, through PushObject and
        /// __mStack.
        /// </summary>
        static StackObject* CopyToStack_normalPlatformPre_1(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).normalPlatformPre;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// A null v clears normalPlatformPre. Passing a Component instead of its GameObject fails
        /// the cast, since Component does not derive from GameObject.
        /// </summary>
        static void set_normalPlatformPre_1(ref object o, object v)
        {
            ((global::ManagerVars)o).normalPlatformPre = (UnityEngine.GameObject)v;
        }

        static StackObject* AssignFromStack_normalPlatformPre_1(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // CheckCLRTypes runs on the raw object from the slot first, and the GameObject cast
            // applies to whatever it returns.
            UnityEngine.GameObject @normalPlatformPre = (UnityEngine.GameObject)typeof(UnityEngine.GameObject).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).normalPlatformPre = @normalPlatformPre;
            return ptr_of_this_method;
        }



        /// <summary>
        /// commonPlatformGroup, grassPlatformGroup and winterPlatformGroup share the
        /// List&lt;GameObject&gt; type and identical handlers, differing only in the field they
        /// touch.
        /// </summary>
        static object get_commonPlatformGroup_2(ref object o)
        {
            return ((global::ManagerVars)o).commonPlatformGroup;
        }

        /// <summary>
        /// The list reference is pushed, not a copy. Script code that adds to the pushed list
        /// therefore changes the list this ManagerVars instance holds.
        /// </summary>
        static StackObject* CopyToStack_commonPlatformGroup_2(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).commonPlatformGroup;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Replaces the whole reference. It does not copy elements into the existing list, so other
        /// holders of the old list keep seeing it unchanged.
        /// </summary>
        static void set_commonPlatformGroup_2(ref object o, object v)
        {
            ((global::ManagerVars)o).commonPlatformGroup = (System.Collections.Generic.List<UnityEngine.GameObject>)v;
        }

        static StackObject* AssignFromStack_commonPlatformGroup_2(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // The value from the slot must end up as a List<GameObject> after CheckCLRTypes, or
            // the cast throws before the field is touched.
            System.Collections.Generic.List<UnityEngine.GameObject> @commonPlatformGroup = (System.Collections.Generic.List<UnityEngine.GameObject>)typeof(System.Collections.Generic.List<UnityEngine.GameObject>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).commonPlatformGroup = @commonPlatformGroup;
            return ptr_of_this_method;
        }



        /// <summary>
        /// Returns grassPlatformGroup as stored; a null field comes back as null rather than as an
        /// empty list.
        /// </summary>
        static object get_grassPlatformGroup_3(ref object o)
        {
            return ((global::ManagerVars)o).grassPlatformGroup;
        }

        /// <summary>
        /// Pushes the grass list reference through PushObject, like commonPlatformGroup.
        /// </summary>
        static StackObject* CopyToStack_grassPlatformGroup_3(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).grassPlatformGroup;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Assigning here swaps which list grassPlatformGroup points to, exactly as for
        /// commonPlatformGroup.
        /// </summary>
        static void set_grassPlatformGroup_3(ref object o, object v)
        {
            ((global::ManagerVars)o).grassPlatformGroup = (System.Collections.Generic.List<UnityEngine.GameObject>)v;
        }

        static StackObject* AssignFromStack_grassPlatformGroup_3(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // The cast to List<GameObject> happens before the store, so a failed cast leaves
            // grassPlatformGroup untouched.
            System.Collections.Generic.List<UnityEngine.GameObject> @grassPlatformGroup = (System.Collections.Generic.List<UnityEngine.GameObject>)typeof(System.Collections.Generic.List<UnityEngine.GameObject>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).grassPlatformGroup = @grassPlatformGroup;
            return ptr_of_this_method;
        }



        /// <summary>
        /// Handlers for winterPlatformGroup, the third List&lt;GameObject&gt; field, following the
        /// same four-method shape.
        /// </summary>
        static object get_winterPlatformGroup_4(ref object o)
        {
            return ((global::ManagerVars)o).winterPlatformGroup;
        }

        static StackObject* CopyToStack_winterPlatformGroup_4(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).winterPlatformGroup;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// null is accepted and clears winterPlatformGroup.
        /// </summary>
        static void set_winterPlatformGroup_4(ref object o, object v)
        {
            ((global::ManagerVars)o).winterPlatformGroup = (System.Collections.Generic.List<UnityEngine.GameObject>)v;
        }

        static StackObject* AssignFromStack_winterPlatformGroup_4(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Reads the winter list from the slot through ToObject and CheckCLRTypes, then stores
            // it.
            System.Collections.Generic.List<UnityEngine.GameObject> @winterPlatformGroup = (System.Collections.Generic.List<UnityEngine.GameObject>)typeof(System.Collections.Generic.List<UnityEngine.GameObject>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).winterPlatformGroup = @winterPlatformGroup;
            return ptr_of_this_method;
        }



        /// <summary>
        /// spikePlatformLeft and spikePlatformRight are separate GameObject fields. Each has its
        /// own handlers, so writing one never affects the other.
        /// </summary>
        static object get_spikePlatformLeft_5(ref object o)
        {
            return ((global::ManagerVars)o).spikePlatformLeft;
        }

        static StackObject* CopyToStack_spikePlatformLeft_5(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).spikePlatformLeft;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// The cast to GameObject is the only check; any GameObject, or null, is stored.
        /// </summary>
        static void set_spikePlatformLeft_5(ref object o, object v)
        {
            ((global::ManagerVars)o).spikePlatformLeft = (UnityEngine.GameObject)v;
        }

        static StackObject* AssignFromStack_spikePlatformLeft_5(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // The returned pointer is the input slot, as with every AssignFromStack handler here.
            UnityEngine.GameObject @spikePlatformLeft = (UnityEngine.GameObject)typeof(UnityEngine.GameObject).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).spikePlatformLeft = @spikePlatformLeft;
            return ptr_of_this_method;
        }



        /// <summary>
        /// Object-valued getter for spikePlatformRight, matching spikePlatformLeft.
        /// </summary>
        static object get_spikePlatformRight_6(ref object o)
        {
            return ((global::ManagerVars)o).spikePlatformRight;
        }

        static StackObject* CopyToStack_spikePlatformRight_6(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).spikePlatformRight;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// A value that is not a GameObject throws InvalidCastException before the field changes.
        /// </summary>
        static void set_spikePlatformRight_6(ref object o, object v)
        {
            ((global::ManagerVars)o).spikePlatformRight = (UnityEngine.GameObject)v;
        }

        static StackObject* AssignFromStack_spikePlatformRight_6(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Converts the stack value with CheckCLRTypes for GameObject before storing it into
            // spikePlatformRight.
            UnityEngine.GameObject @spikePlatformRight = (UnityEngine.GameObject)typeof(UnityEngine.GameObject).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).spikePlatformRight = @spikePlatformRight;
            return ptr_of_this_method;
        }



        /// <summary>
        /// deathEffect is another GameObject field, bound with the same cast-and-store handlers.
        /// </summary>
        static object get_deathEffect_7(ref object o)
        {
            return ((global::ManagerVars)o).deathEffect;
        }

        static StackObject* CopyToStack_deathEffect_7(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).deathEffect;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Clearing deathEffect is possible by passing null, since the reference cast accepts it.
        /// </summary>
        static void set_deathEffect_7(ref object o, object v)
        {
            ((global::ManagerVars)o).deathEffect = (UnityEngine.GameObject)v;
        }

        static StackObject* AssignFromStack_deathEffect_7(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Adapts the slot value for GameObject and stores it into deathEffect.
            UnityEngine.GameObject @deathEffect = (UnityEngine.GameObject)typeof(UnityEngine.GameObject).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).deathEffect = @deathEffect;
            return ptr_of_this_method;
        }



        /// <summary>
        /// diamondPre handlers follow the GameObject pattern of normalPlatformPre.
        /// </summary>
        static object get_diamondPre_8(ref object o)
        {
            return ((global::ManagerVars)o).diamondPre;
        }

        static StackObject* CopyToStack_diamondPre_8(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).diamondPre;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Stores the given GameObject reference into diamondPre without copying it.
        /// </summary>
        static void set_diamondPre_8(ref object o, object v)
        {
            ((global::ManagerVars)o).diamondPre = (UnityEngine.GameObject)v;
        }

        static StackObject* AssignFromStack_diamondPre_8(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // The slot value goes through ToObject and CheckCLRTypes before the cast to
            // GameObject.
            UnityEngine.GameObject @diamondPre = (UnityEngine.GameObject)typeof(UnityEngine.GameObject).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).diamondPre = @diamondPre;
            return ptr_of_this_method;
        }



        /// <summary>
        /// platformThemeSpriteList shares the List&lt;Sprite&gt; type with skinSpriteList and
        /// characterSkinSpriteList, so all three use the same casts.
        /// </summary>
        static object get_platformThemeSpriteList_9(ref object o)
        {
            return ((global::ManagerVars)o).platformThemeSpriteList;
        }

        static StackObject* CopyToStack_platformThemeSpriteList_9(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).platformThemeSpriteList;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Only a List&lt;Sprite&gt; or null passes this cast.
        /// </summary>
        static void set_platformThemeSpriteList_9(ref object o, object v)
        {
            ((global::ManagerVars)o).platformThemeSpriteList = (System.Collections.Generic.List<UnityEngine.Sprite>)v;
        }

        static StackObject* AssignFromStack_platformThemeSpriteList_9(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Converts the slot value for List<Sprite> and replaces the field's list reference.
            System.Collections.Generic.List<UnityEngine.Sprite> @platformThemeSpriteList = (System.Collections.Generic.List<UnityEngine.Sprite>)typeof(System.Collections.Generic.List<UnityEngine.Sprite>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).platformThemeSpriteList = @platformThemeSpriteList;
            return ptr_of_this_method;
        }



        /// <summary>
        /// The object-valued getter boxes the float, allocating a new object on each call. The
        /// stack pair below avoids this by writing the slot directly.
        /// </summary>
        static object get_nextYPos_10(ref object o)
        {
            return ((global::ManagerVars)o).nextYPos;
        }

        /// <summary>
        /// Unboxing with a cast to System.Single needs v to be a boxed float exactly. A boxed
        /// double 1.5 or a boxed int 2 throws InvalidCastException instead of being converted.
        /// </summary>
        static void set_nextYPos_10(ref object o, object v)
        {
            ((global::ManagerVars)o).nextYPos = (System.Single)v;
        }

        /// <summary>
        /// Writes the float straight into the slot. The type tag is set to Float, and the value's
        /// 32 bits are stored through a float pointer over Value, with nothing added to __mStack.
        /// </summary>
        static StackObject* CopyToStack_nextYPos_10(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).nextYPos;
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            // One slot was filled, so the new top is one past __ret; a __ret at slot 5 returns
            // slot 6.
            return __ret + 1;
        }

        /// <summary>
        /// Reads the slot's Value bits as a float without checking its ObjectType tag, so the
        /// caller must have left a float there. An integer 1 in the slot would be reinterpreted bit
        /// for bit as a tiny float, not converted to 1.0.
        /// </summary>
        static StackObject* AssignFromStack_nextYPos_10(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            System.Single @nextYPos = *(float*)&ptr_of_this_method->Value;
            ((global::ManagerVars)o).nextYPos = @nextYPos;
            // As with the reference fields, the slot pointer comes back unchanged.
            return ptr_of_this_method;
        }



        /// <summary>
        /// nextXPos mirrors nextYPos; both boxed accessors and both stack handlers treat the value
        /// as System.Single.
        /// </summary>
        static object get_nextXPos_11(ref object o)
        {
            return ((global::ManagerVars)o).nextXPos;
        }

        /// <summary>
        /// Needs a boxed float exactly, as for nextYPos; boxed double or int values throw.
        /// </summary>
        static void set_nextXPos_11(ref object o, object v)
        {
            ((global::ManagerVars)o).nextXPos = (System.Single)v;
        }

        /// <summary>
        /// Tags the slot as Float, as nextYPos does, so whatever reads the slot next sees a float.
        /// </summary>
        static StackObject* CopyToStack_nextXPos_11(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).nextXPos;
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            // Advances past the single slot written for nextXPos.
            return __ret + 1;
        }

        /// <summary>
        /// Reinterprets the slot bits as a float with no tag check, the same precondition as
        /// nextYPos.
        /// </summary>
        static StackObject* AssignFromStack_nextXPos_11(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            System.Single @nextXPos = *(float*)&ptr_of_this_method->Value;
            ((global::ManagerVars)o).nextXPos = @nextXPos;
            return ptr_of_this_method;
        }



        /// <summary>
        /// characterPre is a GameObject field bound like normalPlatformPre.
        /// </summary>
        static object get_characterPre_12(ref object o)
        {
            return ((global::ManagerVars)o).characterPre;
        }

        static StackObject* CopyToStack_characterPre_12(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).characterPre;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Stores the reference as given, null included.
        /// </summary>
        static void set_characterPre_12(ref object o, object v)
        {
            ((global::ManagerVars)o).characterPre = (UnityEngine.GameObject)v;
        }

        static StackObject* AssignFromStack_characterPre_12(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Adapts the slot value for GameObject before assigning characterPre.
            UnityEngine.GameObject @characterPre = (UnityEngine.GameObject)typeof(UnityEngine.GameObject).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).characterPre = @characterPre;
            return ptr_of_this_method;
        }

        /// <summary>
        /// jumpClip, hitClip, diamondClip, fallClip and buttonClip are all AudioClip fields, and
        /// their handlers differ only in which field they read or write.
        /// </summary>
        static object get_jumpClip_13(ref object o)
        {
            return ((global::ManagerVars)o).jumpClip;
        }

        static StackObject* CopyToStack_jumpClip_13(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).jumpClip;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// A null v clears jumpClip; only an AudioClip passes the cast.
        /// </summary>
        static void set_jumpClip_13(ref object o, object v)
        {
            ((global::ManagerVars)o).jumpClip = (UnityEngine.AudioClip)v;
        }

        static StackObject* AssignFromStack_jumpClip_13(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Converts the slot value for AudioClip and stores it into jumpClip.
            UnityEngine.AudioClip @jumpClip = (UnityEngine.AudioClip)typeof(UnityEngine.AudioClip).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).jumpClip = @jumpClip;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Returns the hitClip reference held by the instance.
        /// </summary>
        static object get_hitClip_14(ref object o)
        {
            return ((global::ManagerVars)o).hitClip;
        }

        static StackObject* CopyToStack_hitClip_14(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).hitClip;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Casts to AudioClip and replaces hitClip.
        /// </summary>
        static void set_hitClip_14(ref object o, object v)
        {
            ((global::ManagerVars)o).hitClip = (UnityEngine.AudioClip)v;
        }

        static StackObject* AssignFromStack_hitClip_14(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Reads hitClip's new value from the slot through ToObject and CheckCLRTypes.
            UnityEngine.AudioClip @hitClip = (UnityEngine.AudioClip)typeof(UnityEngine.AudioClip).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).hitClip = @hitClip;
            return ptr_of_this_method;
        }

        /// <summary>
        /// characterSkinSpriteList is the third List&lt;Sprite&gt; field and follows
        /// skinSpriteList's handlers.
        /// </summary>
        static object get_characterSkinSpriteList_15(ref object o)
        {
            return ((global::ManagerVars)o).characterSkinSpriteList;
        }

        static StackObject* CopyToStack_characterSkinSpriteList_15(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).characterSkinSpriteList;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Rejects any list type other than List&lt;Sprite&gt; with InvalidCastException.
        /// </summary>
        static void set_characterSkinSpriteList_15(ref object o, object v)
        {
            ((global::ManagerVars)o).characterSkinSpriteList = (System.Collections.Generic.List<UnityEngine.Sprite>)v;
        }

        static StackObject* AssignFromStack_characterSkinSpriteList_15(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Converts and casts the slot value before replacing characterSkinSpriteList.
            System.Collections.Generic.List<UnityEngine.Sprite> @characterSkinSpriteList = (System.Collections.Generic.List<UnityEngine.Sprite>)typeof(System.Collections.Generic.List<UnityEngine.Sprite>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).characterSkinSpriteList = @characterSkinSpriteList;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Object-valued getter for the diamondClip AudioClip.
        /// </summary>
        static object get_diamondClip_16(ref object o)
        {
            return ((global::ManagerVars)o).diamondClip;
        }

        static StackObject* CopyToStack_diamondClip_16(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).diamondClip;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// null or an AudioClip is accepted for diamondClip.
        /// </summary>
        static void set_diamondClip_16(ref object o, object v)
        {
            ((global::ManagerVars)o).diamondClip = (UnityEngine.AudioClip)v;
        }

        static StackObject* AssignFromStack_diamondClip_16(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Reads the stack slot, adapts it for AudioClip and stores it into diamondClip.
            UnityEngine.AudioClip @diamondClip = (UnityEngine.AudioClip)typeof(UnityEngine.AudioClip).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).diamondClip = @diamondClip;
            return ptr_of_this_method;
        }

        /// <summary>
        /// fallClip handlers, again the AudioClip shape.
        /// </summary>
        static object get_fallClip_17(ref object o)
        {
            return ((global::ManagerVars)o).fallClip;
        }

        static StackObject* CopyToStack_fallClip_17(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).fallClip;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Casts v to AudioClip before assigning fallClip.
        /// </summary>
        static void set_fallClip_17(ref object o, object v)
        {
            ((global::ManagerVars)o).fallClip = (UnityEngine.AudioClip)v;
        }

        static StackObject* AssignFromStack_fallClip_17(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Stores the converted slot value into fallClip and leaves the slot pointer where it
            // was.
            UnityEngine.AudioClip @fallClip = (UnityEngine.AudioClip)typeof(UnityEngine.AudioClip).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).fallClip = @fallClip;
            return ptr_of_this_method;
        }

        /// <summary>
        /// buttonClip is the last AudioClip field bound here.
        /// </summary>
        static object get_buttonClip_18(ref object o)
        {
            return ((global::ManagerVars)o).buttonClip;
        }

        static StackObject* CopyToStack_buttonClip_18(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).buttonClip;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Replaces buttonClip with the given AudioClip, or with null.
        /// </summary>
        static void set_buttonClip_18(ref object o, object v)
        {
            ((global::ManagerVars)o).buttonClip = (UnityEngine.AudioClip)v;
        }

        static StackObject* AssignFromStack_buttonClip_18(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Converts the stack value for AudioClip and assigns buttonClip.
            UnityEngine.AudioClip @buttonClip = (UnityEngine.AudioClip)typeof(UnityEngine.AudioClip).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).buttonClip = @buttonClip;
            return ptr_of_this_method;
        }

        /// <summary>
        /// skinNameList is a List&lt;string&gt;, a reference type, so it is pushed through
        /// PushObject like the other lists.
        /// </summary>
        static object get_skinNameList_19(ref object o)
        {
            return ((global::ManagerVars)o).skinNameList;
        }

        static StackObject* CopyToStack_skinNameList_19(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).skinNameList;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Only a List&lt;string&gt; or null passes; a string array fails the cast.
        /// </summary>
        static void set_skinNameList_19(ref object o, object v)
        {
            ((global::ManagerVars)o).skinNameList = (System.Collections.Generic.List<System.String>)v;
        }

        static StackObject* AssignFromStack_skinNameList_19(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Adapts the slot value for List<string> with CheckCLRTypes before the cast.
            System.Collections.Generic.List<System.String> @skinNameList = (System.Collections.Generic.List<System.String>)typeof(System.Collections.Generic.List<System.String>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).skinNameList = @skinNameList;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Returns the skinPrice list reference; its int elements stay inside the list and are not
        /// boxed by this getter.
        /// </summary>
        static object get_skinPrice_20(ref object o)
        {
            return ((global::ManagerVars)o).skinPrice;
        }

        static StackObject* CopyToStack_skinPrice_20(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::ManagerVars)o).skinPrice;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// The cast is to List&lt;Int32&gt;, so a List&lt;long&gt; or an int array is rejected with
        /// InvalidCastException.
        /// </summary>
        static void set_skinPrice_20(ref object o, object v)
        {
            ((global::ManagerVars)o).skinPrice = (System.Collections.Generic.List<System.Int32>)v;
        }

        static StackObject* AssignFromStack_skinPrice_20(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Converts the slot value for List<Int32> and replaces the skinPrice reference.
            System.Collections.Generic.List<System.Int32> @skinPrice = (System.Collections.Generic.List<System.Int32>)typeof(System.Collections.Generic.List<System.Int32>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::ManagerVars)o).skinPrice = @skinPrice;
            // Returns the input slot pointer, ending the last binding in the same way as every
            // other AssignFromStack handler.
            return ptr_of_this_method;
        }


    }
}
