/*
 * Lets scripts running in the ILRuntime interpreter reach the host-side PhotonManagerMain class
 * through static stubs instead of calling it directly. Register is the entry point: it finds the
 * static Instance getter, the four-argument Init method and fourteen public delegate fields by
 * reflection, and gives each one to the AppDomain along with the stubs that serve it. The method
 * stubs read their arguments from the interpreter's evaluation stack, call the real member, and
 * leave any result in the slot the caller expects. Each delegate field gets four stubs: a getter
 * and setter that work on plain objects, and a pair that copies the value to or from a stack slot.
 */
namespace ILRuntime.Runtime.Generated
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using ILRuntime.Runtime.Enviorment;
    using ILRuntime.Runtime.Intepreter;
    using ILRuntime.Runtime.Stack;
    using ILRuntime.CLR.TypeSystem;
    using ILRuntime.CLR.Method;
    using ILRuntime.Runtime;
    using ILRuntime.Reflection;
    using ILRuntime.CLR.Utils;

    /// <summary>
    /// The class is unsafe because every method stub and stack binding works with raw StackObject
    /// pointers into the interpreter's evaluation stack.
    /// </summary>
    unsafe class AllCommon_Scripts_Photon_PhotonManagerMain_Binding
    {
        /// <summary>
        /// Each lookup below has to match the member's real name and signature on
        /// PhotonManagerMain, and the registration calls pass on whatever GetMethod or GetField
        /// returned. If a bound member is renamed or its parameters change, the lookup here has to
        /// change with it.
        /// </summary>
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits the search to members declared on PhotonManagerMain itself, so
            // an inherited member is not found. Public leaves out non-public members, and
            // combining Instance with Static lets one flag value serve the static getter, the
            // instance method and the instance fields.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            FieldInfo field;
            // args is replaced before each method lookup and is the exact parameter-type list that
            // GetMethod matches against.
            Type[] args;
            Type type = typeof(AllCommon.Scripts.Photon.PhotonManagerMain);
            args = new Type[]{};
            // A property's getter is found by its accessor name, get_Instance, with an empty
            // parameter list, because that is how the CLR names the getter of a property called
            // Instance.
            method = type.GetMethod("get_Instance", flag, null, args, null);
            // After this registration, a script call to the Instance getter is served by
            // get_Instance_0.
            app.RegisterCLRMethodRedirection(method, get_Instance_0);
            // The parameter order int, int, string, string has to match Init's declaration. Init_1
            // depends on the same order when it reads the arguments from the stack.
            args = new Type[]{typeof(System.Int32), typeof(System.Int32), typeof(System.String), typeof(System.String)};
            method = type.GetMethod("Init", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Init_1);

            // Each delegate field gets the same four registrations. The numeric suffix on the stub
            // names links a field to its own stubs, so adding a field means adding one block here
            // and four stubs below with the next suffix.
            field = type.GetField("ConnectedToMasterDele", flag);
            // The getter and setter pair takes the instance, and for the setter the new value, as
            // plain objects rather than stack slots.
            app.RegisterCLRFieldGetter(field, get_ConnectedToMasterDele_0);
            app.RegisterCLRFieldSetter(field, set_ConnectedToMasterDele_0);
            // The binding pair works directly on interpreter stack slots: CopyToStack pushes the
            // field's value, and AssignFromStack stores a stack value into the field.
            app.RegisterCLRFieldBinding(field, CopyToStack_ConnectedToMasterDele_0, AssignFromStack_ConnectedToMasterDele_0);
            field = type.GetField("JoinedLobbyDele", flag);
            app.RegisterCLRFieldGetter(field, get_JoinedLobbyDele_1);
            app.RegisterCLRFieldSetter(field, set_JoinedLobbyDele_1);
            app.RegisterCLRFieldBinding(field, CopyToStack_JoinedLobbyDele_1, AssignFromStack_JoinedLobbyDele_1);
            field = type.GetField("RoomListUpdateDele", flag);
            app.RegisterCLRFieldGetter(field, get_RoomListUpdateDele_2);
            app.RegisterCLRFieldSetter(field, set_RoomListUpdateDele_2);
            app.RegisterCLRFieldBinding(field, CopyToStack_RoomListUpdateDele_2, AssignFromStack_RoomListUpdateDele_2);
            field = type.GetField("LeftLobbyDele", flag);
            app.RegisterCLRFieldGetter(field, get_LeftLobbyDele_3);
            app.RegisterCLRFieldSetter(field, set_LeftLobbyDele_3);
            app.RegisterCLRFieldBinding(field, CopyToStack_LeftLobbyDele_3, AssignFromStack_LeftLobbyDele_3);
            field = type.GetField("DisconnectedDele", flag);
            app.RegisterCLRFieldGetter(field, get_DisconnectedDele_4);
            app.RegisterCLRFieldSetter(field, set_DisconnectedDele_4);
            app.RegisterCLRFieldBinding(field, CopyToStack_DisconnectedDele_4, AssignFromStack_DisconnectedDele_4);
            field = type.GetField("CreatedRoomDele", flag);
            app.RegisterCLRFieldGetter(field, get_CreatedRoomDele_5);
            app.RegisterCLRFieldSetter(field, set_CreatedRoomDele_5);
            app.RegisterCLRFieldBinding(field, CopyToStack_CreatedRoomDele_5, AssignFromStack_CreatedRoomDele_5);
            field = type.GetField("CreateRoomFailedDele", flag);
            app.RegisterCLRFieldGetter(field, get_CreateRoomFailedDele_6);
            app.RegisterCLRFieldSetter(field, set_CreateRoomFailedDele_6);
            app.RegisterCLRFieldBinding(field, CopyToStack_CreateRoomFailedDele_6, AssignFromStack_CreateRoomFailedDele_6);
            field = type.GetField("JoinedRoomDele", flag);
            app.RegisterCLRFieldGetter(field, get_JoinedRoomDele_7);
            app.RegisterCLRFieldSetter(field, set_JoinedRoomDele_7);
            app.RegisterCLRFieldBinding(field, CopyToStack_JoinedRoomDele_7, AssignFromStack_JoinedRoomDele_7);
            field = type.GetField("JoinRoomFailedDele", flag);
            app.RegisterCLRFieldGetter(field, get_JoinRoomFailedDele_8);
            app.RegisterCLRFieldSetter(field, set_JoinRoomFailedDele_8);
            app.RegisterCLRFieldBinding(field, CopyToStack_JoinRoomFailedDele_8, AssignFromStack_JoinRoomFailedDele_8);
            field = type.GetField("PlayerEnteredRoomDele", flag);
            app.RegisterCLRFieldGetter(field, get_PlayerEnteredRoomDele_9);
            app.RegisterCLRFieldSetter(field, set_PlayerEnteredRoomDele_9);
            app.RegisterCLRFieldBinding(field, CopyToStack_PlayerEnteredRoomDele_9, AssignFromStack_PlayerEnteredRoomDele_9);
            field = type.GetField("PlayerPropertiesUpdateDele", flag);
            app.RegisterCLRFieldGetter(field, get_PlayerPropertiesUpdateDele_10);
            app.RegisterCLRFieldSetter(field, set_PlayerPropertiesUpdateDele_10);
            app.RegisterCLRFieldBinding(field, CopyToStack_PlayerPropertiesUpdateDele_10, AssignFromStack_PlayerPropertiesUpdateDele_10);
            field = type.GetField("LeftRoomDele", flag);
            app.RegisterCLRFieldGetter(field, get_LeftRoomDele_11);
            app.RegisterCLRFieldSetter(field, set_LeftRoomDele_11);
            app.RegisterCLRFieldBinding(field, CopyToStack_LeftRoomDele_11, AssignFromStack_LeftRoomDele_11);
            field = type.GetField("PlayerLeftRoomDele", flag);
            app.RegisterCLRFieldGetter(field, get_PlayerLeftRoomDele_12);
            app.RegisterCLRFieldSetter(field, set_PlayerLeftRoomDele_12);
            app.RegisterCLRFieldBinding(field, CopyToStack_PlayerLeftRoomDele_12, AssignFromStack_PlayerLeftRoomDele_12);
            field = type.GetField("JoinRandomFailedDele", flag);
            app.RegisterCLRFieldGetter(field, get_JoinRandomFailedDele_13);
            app.RegisterCLRFieldSetter(field, set_JoinRandomFailedDele_13);
            // JoinRandomFailedDele is the last of the fourteen blocks. A delegate field that is
            // not listed in Register gets none of these stubs.
            app.RegisterCLRFieldBinding(field, CopyToStack_JoinRandomFailedDele_13, AssignFromStack_JoinRandomFailedDele_13);


        }

        /// <summary>
        /// Serves script reads of the static PhotonManagerMain.Instance property.
        /// </summary>
        static StackObject* get_Instance_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // A static getter takes no stack slots, so the result slot __ret is esp itself (esp
            // minus 0).
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);


            var result_of_this_method = AllCommon.Scripts.Photon.PhotonManagerMain.Instance;
            object obj_result_of_this_method = result_of_this_method;
            // A cross-binding adaptor is a host-side wrapper around an object defined in script
            // code. In that case the wrapped ILInstance is pushed, so the script gets back its own
            // object rather than the wrapper.
            if(obj_result_of_this_method is CrossBindingAdaptorType)
            {    
                return ILIntepreter.PushObject(__ret, __mStack, ((CrossBindingAdaptorType)obj_result_of_this_method).ILInstance,false);
            }
            // Otherwise the CLR object itself goes into the result slot, and the pointer
            // PushObject returns is handed back to the interpreter as the new stack top.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method,false);
        }

        /// <summary>
        /// Serves script calls to the instance method Init(int, int, string, string).
        /// </summary>
        static StackObject* Init_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // Init takes four arguments plus the instance, so five slots lie below esp. __ret =
            // esp - 5 is the instance's slot. For example, with esp at slot 10, gameVersion is at
            // 9, appId at 8, maxPlayerPerRoom at 7, maxRoomsPerLoad at 6, and the instance at 5,
            // which is also __ret.
            StackObject* __ret = ILIntepreter.Minus(__esp, 5);

            // Arguments are read from the top down, so the last parameter, gameVersion, comes
            // first at esp - 1.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // A string is held in the managed object list __mStack, not inline. ToObject fetches
            // it through the slot, and CheckCLRTypes returns it as a CLR string before the cast.
            System.String gameVersion = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // The slot is freed only after its value has been copied into a local, so the string
            // is read before the slot is released.
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.String appId = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            // An int is stored inline in the slot's Value field, so it is read directly, with no
            // lookup in __mStack and no Free call.
            System.Int32 maxPlayerPerRoom = ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 4);
            // maxRoomsPerLoad is Init's first parameter, so it is the deepest of the four
            // arguments, just above the instance.
            System.Int32 maxRoomsPerLoad = ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 5);
            // The instance is pushed before the arguments, so it sits deepest at esp - 5. Like the
            // strings, it is read through __mStack and its slot is freed once it has been cast.
            AllCommon.Scripts.Photon.PhotonManagerMain instance_of_this_method = (AllCommon.Scripts.Photon.PhotonManagerMain)typeof(AllCommon.Scripts.Photon.PhotonManagerMain).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);


            // The arguments are passed back in declaration order, the reverse of the order they
            // were read. Both limits are int, so swapping them here would compile and silently
            // exchange the room and player values.
            instance_of_this_method.Init(maxRoomsPerLoad, maxPlayerPerRoom, appId, gameVersion);

            // Init returns void, so nothing is pushed. Returning __ret makes the instance's slot
            // the new top, which pops the instance and all four arguments together.
            return __ret;
        }


        /// <summary>
        /// Reads ConnectedToMasterDele from an instance passed as a plain object. The cast throws
        /// InvalidCastException if o is not a PhotonManagerMain.
        /// </summary>
        static object get_ConnectedToMasterDele_0(ref object o)
        {
            return ((AllCommon.Scripts.Photon.PhotonManagerMain)o).ConnectedToMasterDele;
        }

        /// <summary>
        /// Pushes the field's current delegate into the slot at __ret and returns the pointer
        /// PushObject gives back as the new top.
        /// </summary>
        static StackObject* CopyToStack_ConnectedToMasterDele_0(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((AllCommon.Scripts.Photon.PhotonManagerMain)o).ConnectedToMasterDele;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Stores v with an explicit cast to ConnectedToMasterDelegate. A value of any other type
        /// throws InvalidCastException, while null clears the field.
        /// </summary>
        static void set_ConnectedToMasterDele_0(ref object o, object v)
        {
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).ConnectedToMasterDele = (AllCommon.Scripts.Photon.PhotonManagerMain.ConnectedToMasterDelegate)v;
        }

        /// <summary>
        /// Reads the value in the slot at ptr_of_this_method and assigns it to the field. It pushes
        /// nothing, so it returns the same pointer it was given.
        /// </summary>
        static StackObject* AssignFromStack_ConnectedToMasterDele_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // The IsDelegate flag tells CheckCLRTypes that the target is a delegate type, so a
            // delegate created in script code is converted to ConnectedToMasterDelegate instead of
            // being cast unchanged.
            AllCommon.Scripts.Photon.PhotonManagerMain.ConnectedToMasterDelegate @ConnectedToMasterDele = (AllCommon.Scripts.Photon.PhotonManagerMain.ConnectedToMasterDelegate)typeof(AllCommon.Scripts.Photon.PhotonManagerMain.ConnectedToMasterDelegate).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).ConnectedToMasterDele = @ConnectedToMasterDele;
            return ptr_of_this_method;
        }

        /// <summary>
        /// The JoinedLobbyDele stubs repeat the ConnectedToMasterDele pattern with the
        /// JoinedLobbyDelegate type. Suffix 1 matches the second registration block in Register.
        /// </summary>
        static object get_JoinedLobbyDele_1(ref object o)
        {
            return ((AllCommon.Scripts.Photon.PhotonManagerMain)o).JoinedLobbyDele;
        }

        /// <summary>
        /// Only reads the field and writes the slot at __ret, so the instance is not changed.
        /// </summary>
        static StackObject* CopyToStack_JoinedLobbyDele_1(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((AllCommon.Scripts.Photon.PhotonManagerMain)o).JoinedLobbyDele;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_JoinedLobbyDele_1(ref object o, object v)
        {
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).JoinedLobbyDele = (AllCommon.Scripts.Photon.PhotonManagerMain.JoinedLobbyDelegate)v;
        }

        /// <summary>
        /// As in every AssignFromStack stub, the source slot is read but not freed, and the pointer
        /// comes back unchanged.
        /// </summary>
        static StackObject* AssignFromStack_JoinedLobbyDele_1(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            AllCommon.Scripts.Photon.PhotonManagerMain.JoinedLobbyDelegate @JoinedLobbyDele = (AllCommon.Scripts.Photon.PhotonManagerMain.JoinedLobbyDelegate)typeof(AllCommon.Scripts.Photon.PhotonManagerMain.JoinedLobbyDelegate).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).JoinedLobbyDele = @JoinedLobbyDele;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Suffix 2 links these RoomListUpdateDele stubs to the third registration block. The
        /// getter returns the stored delegate, or null if none is set, as an object.
        /// </summary>
        static object get_RoomListUpdateDele_2(ref object o)
        {
            return ((AllCommon.Scripts.Photon.PhotonManagerMain)o).RoomListUpdateDele;
        }

        static StackObject* CopyToStack_RoomListUpdateDele_2(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((AllCommon.Scripts.Photon.PhotonManagerMain)o).RoomListUpdateDele;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// The cast target is RoomListUpdateDelegate. A value created for another field's delegate
        /// type is rejected, even if its signature looks the same.
        /// </summary>
        static void set_RoomListUpdateDele_2(ref object o, object v)
        {
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).RoomListUpdateDele = (AllCommon.Scripts.Photon.PhotonManagerMain.RoomListUpdateDelegate)v;
        }

        static StackObject* AssignFromStack_RoomListUpdateDele_2(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // The conversion runs before the assignment on the next line, so if it throws, the
            // previously stored delegate stays in place.
            AllCommon.Scripts.Photon.PhotonManagerMain.RoomListUpdateDelegate @RoomListUpdateDele = (AllCommon.Scripts.Photon.PhotonManagerMain.RoomListUpdateDelegate)typeof(AllCommon.Scripts.Photon.PhotonManagerMain.RoomListUpdateDelegate).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).RoomListUpdateDele = @RoomListUpdateDele;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Suffix 3 links these LeftLobbyDele stubs to the fourth registration block.
        /// </summary>
        static object get_LeftLobbyDele_3(ref object o)
        {
            return ((AllCommon.Scripts.Photon.PhotonManagerMain)o).LeftLobbyDele;
        }

        static StackObject* CopyToStack_LeftLobbyDele_3(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((AllCommon.Scripts.Photon.PhotonManagerMain)o).LeftLobbyDele;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// The setter replaces the whole delegate rather than combining with it, so any handler
        /// stored earlier is dropped.
        /// </summary>
        static void set_LeftLobbyDele_3(ref object o, object v)
        {
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).LeftLobbyDele = (AllCommon.Scripts.Photon.PhotonManagerMain.LeftLobbyDelegate)v;
        }

        static StackObject* AssignFromStack_LeftLobbyDele_3(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            AllCommon.Scripts.Photon.PhotonManagerMain.LeftLobbyDelegate @LeftLobbyDele = (AllCommon.Scripts.Photon.PhotonManagerMain.LeftLobbyDelegate)typeof(AllCommon.Scripts.Photon.PhotonManagerMain.LeftLobbyDelegate).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).LeftLobbyDele = @LeftLobbyDele;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Suffix 4 links these DisconnectedDele stubs to the fifth registration block.
        /// </summary>
        static object get_DisconnectedDele_4(ref object o)
        {
            return ((AllCommon.Scripts.Photon.PhotonManagerMain)o).DisconnectedDele;
        }

        /// <summary>
        /// Writes only at __ret, the slot the caller chose, and does not read that slot first.
        /// </summary>
        static StackObject* CopyToStack_DisconnectedDele_4(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((AllCommon.Scripts.Photon.PhotonManagerMain)o).DisconnectedDele;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_DisconnectedDele_4(ref object o, object v)
        {
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).DisconnectedDele = (AllCommon.Scripts.Photon.PhotonManagerMain.DisconnectedDelegate)v;
        }

        /// <summary>
        /// The target is DisconnectedDelegate. The value read from the slot is converted before it
        /// replaces the field.
        /// </summary>
        static StackObject* AssignFromStack_DisconnectedDele_4(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            AllCommon.Scripts.Photon.PhotonManagerMain.DisconnectedDelegate @DisconnectedDele = (AllCommon.Scripts.Photon.PhotonManagerMain.DisconnectedDelegate)typeof(AllCommon.Scripts.Photon.PhotonManagerMain.DisconnectedDelegate).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).DisconnectedDele = @DisconnectedDele;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Suffix 5 links these CreatedRoomDele stubs to the sixth registration block.
        /// </summary>
        static object get_CreatedRoomDele_5(ref object o)
        {
            return ((AllCommon.Scripts.Photon.PhotonManagerMain)o).CreatedRoomDele;
        }

        static StackObject* CopyToStack_CreatedRoomDele_5(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((AllCommon.Scripts.Photon.PhotonManagerMain)o).CreatedRoomDele;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// This setter is a plain cast, so it does no script-delegate conversion. Only the
        /// AssignFromStack path goes through CheckCLRTypes.
        /// </summary>
        static void set_CreatedRoomDele_5(ref object o, object v)
        {
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).CreatedRoomDele = (AllCommon.Scripts.Photon.PhotonManagerMain.CreatedRoomDelegate)v;
        }

        static StackObject* AssignFromStack_CreatedRoomDele_5(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            AllCommon.Scripts.Photon.PhotonManagerMain.CreatedRoomDelegate @CreatedRoomDele = (AllCommon.Scripts.Photon.PhotonManagerMain.CreatedRoomDelegate)typeof(AllCommon.Scripts.Photon.PhotonManagerMain.CreatedRoomDelegate).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).CreatedRoomDele = @CreatedRoomDele;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Suffix 6 links these CreateRoomFailedDele stubs to the seventh registration block.
        /// </summary>
        static object get_CreateRoomFailedDele_6(ref object o)
        {
            return ((AllCommon.Scripts.Photon.PhotonManagerMain)o).CreateRoomFailedDele;
        }

        static StackObject* CopyToStack_CreateRoomFailedDele_6(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((AllCommon.Scripts.Photon.PhotonManagerMain)o).CreateRoomFailedDele;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_CreateRoomFailedDele_6(ref object o, object v)
        {
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).CreateRoomFailedDele = (AllCommon.Scripts.Photon.PhotonManagerMain.CreateRoomFailedDelegate)v;
        }

        /// <summary>
        /// Reads the CreateRoomFailedDelegate value from the slot, converts it, and then stores it.
        /// </summary>
        static StackObject* AssignFromStack_CreateRoomFailedDele_6(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            AllCommon.Scripts.Photon.PhotonManagerMain.CreateRoomFailedDelegate @CreateRoomFailedDele = (AllCommon.Scripts.Photon.PhotonManagerMain.CreateRoomFailedDelegate)typeof(AllCommon.Scripts.Photon.PhotonManagerMain.CreateRoomFailedDelegate).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).CreateRoomFailedDele = @CreateRoomFailedDele;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Suffix 7 links these JoinedRoomDele stubs to the eighth registration block.
        /// </summary>
        static object get_JoinedRoomDele_7(ref object o)
        {
            return ((AllCommon.Scripts.Photon.PhotonManagerMain)o).JoinedRoomDele;
        }

        static StackObject* CopyToStack_JoinedRoomDele_7(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((AllCommon.Scripts.Photon.PhotonManagerMain)o).JoinedRoomDele;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// A null v is accepted by the cast and leaves JoinedRoomDele empty.
        /// </summary>
        static void set_JoinedRoomDele_7(ref object o, object v)
        {
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).JoinedRoomDele = (AllCommon.Scripts.Photon.PhotonManagerMain.JoinedRoomDelegate)v;
        }

        static StackObject* AssignFromStack_JoinedRoomDele_7(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            AllCommon.Scripts.Photon.PhotonManagerMain.JoinedRoomDelegate @JoinedRoomDele = (AllCommon.Scripts.Photon.PhotonManagerMain.JoinedRoomDelegate)typeof(AllCommon.Scripts.Photon.PhotonManagerMain.JoinedRoomDelegate).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).JoinedRoomDele = @JoinedRoomDele;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Suffix 8 links these JoinRoomFailedDele stubs to the ninth registration block.
        /// </summary>
        static object get_JoinRoomFailedDele_8(ref object o)
        {
            return ((AllCommon.Scripts.Photon.PhotonManagerMain)o).JoinRoomFailedDele;
        }

        static StackObject* CopyToStack_JoinRoomFailedDele_8(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((AllCommon.Scripts.Photon.PhotonManagerMain)o).JoinRoomFailedDele;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_JoinRoomFailedDele_8(ref object o, object v)
        {
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).JoinRoomFailedDele = (AllCommon.Scripts.Photon.PhotonManagerMain.JoinRoomFailedDelegate)v;
        }

        /// <summary>
        /// As in the other AssignFromStack stubs, the instance comes in through o, not from the
        /// stack, so only one slot is read here.
        /// </summary>
        static StackObject* AssignFromStack_JoinRoomFailedDele_8(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            AllCommon.Scripts.Photon.PhotonManagerMain.JoinRoomFailedDelegate @JoinRoomFailedDele = (AllCommon.Scripts.Photon.PhotonManagerMain.JoinRoomFailedDelegate)typeof(AllCommon.Scripts.Photon.PhotonManagerMain.JoinRoomFailedDelegate).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).JoinRoomFailedDele = @JoinRoomFailedDele;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Suffix 9 links these PlayerEnteredRoomDele stubs to the tenth registration block.
        /// </summary>
        static object get_PlayerEnteredRoomDele_9(ref object o)
        {
            return ((AllCommon.Scripts.Photon.PhotonManagerMain)o).PlayerEnteredRoomDele;
        }

        static StackObject* CopyToStack_PlayerEnteredRoomDele_9(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((AllCommon.Scripts.Photon.PhotonManagerMain)o).PlayerEnteredRoomDele;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_PlayerEnteredRoomDele_9(ref object o, object v)
        {
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).PlayerEnteredRoomDele = (AllCommon.Scripts.Photon.PhotonManagerMain.PlayerEnteredRoomDelegate)v;
        }

        /// <summary>
        /// The target is PlayerEnteredRoomDelegate. The conversion and the assignment run in that
        /// order, as in the stubs above.
        /// </summary>
        static StackObject* AssignFromStack_PlayerEnteredRoomDele_9(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            AllCommon.Scripts.Photon.PhotonManagerMain.PlayerEnteredRoomDelegate @PlayerEnteredRoomDele = (AllCommon.Scripts.Photon.PhotonManagerMain.PlayerEnteredRoomDelegate)typeof(AllCommon.Scripts.Photon.PhotonManagerMain.PlayerEnteredRoomDelegate).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).PlayerEnteredRoomDele = @PlayerEnteredRoomDele;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Suffix 10 links these PlayerPropertiesUpdateDele stubs to the eleventh registration
        /// block.
        /// </summary>
        static object get_PlayerPropertiesUpdateDele_10(ref object o)
        {
            return ((AllCommon.Scripts.Photon.PhotonManagerMain)o).PlayerPropertiesUpdateDele;
        }

        /// <summary>
        /// Pushes whatever PlayerPropertiesUpdateDele holds at the moment of the call. A later
        /// assignment does not change the value already pushed.
        /// </summary>
        static StackObject* CopyToStack_PlayerPropertiesUpdateDele_10(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((AllCommon.Scripts.Photon.PhotonManagerMain)o).PlayerPropertiesUpdateDele;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_PlayerPropertiesUpdateDele_10(ref object o, object v)
        {
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).PlayerPropertiesUpdateDele = (AllCommon.Scripts.Photon.PhotonManagerMain.PlayerPropertiesUpdateDelegate)v;
        }

        static StackObject* AssignFromStack_PlayerPropertiesUpdateDele_10(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            AllCommon.Scripts.Photon.PhotonManagerMain.PlayerPropertiesUpdateDelegate @PlayerPropertiesUpdateDele = (AllCommon.Scripts.Photon.PhotonManagerMain.PlayerPropertiesUpdateDelegate)typeof(AllCommon.Scripts.Photon.PhotonManagerMain.PlayerPropertiesUpdateDelegate).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).PlayerPropertiesUpdateDele = @PlayerPropertiesUpdateDele;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Suffix 11 links these LeftRoomDele stubs to the twelfth registration block.
        /// </summary>
        static object get_LeftRoomDele_11(ref object o)
        {
            return ((AllCommon.Scripts.Photon.PhotonManagerMain)o).LeftRoomDele;
        }

        static StackObject* CopyToStack_LeftRoomDele_11(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((AllCommon.Scripts.Photon.PhotonManagerMain)o).LeftRoomDele;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Like the other setters, it overwrites LeftRoomDele outright, and a wrong type throws
        /// before anything is stored.
        /// </summary>
        static void set_LeftRoomDele_11(ref object o, object v)
        {
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).LeftRoomDele = (AllCommon.Scripts.Photon.PhotonManagerMain.LeftRoomDelegate)v;
        }

        static StackObject* AssignFromStack_LeftRoomDele_11(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            AllCommon.Scripts.Photon.PhotonManagerMain.LeftRoomDelegate @LeftRoomDele = (AllCommon.Scripts.Photon.PhotonManagerMain.LeftRoomDelegate)typeof(AllCommon.Scripts.Photon.PhotonManagerMain.LeftRoomDelegate).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).LeftRoomDele = @LeftRoomDele;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Suffix 12 links these PlayerLeftRoomDele stubs to the thirteenth registration block.
        /// </summary>
        static object get_PlayerLeftRoomDele_12(ref object o)
        {
            return ((AllCommon.Scripts.Photon.PhotonManagerMain)o).PlayerLeftRoomDele;
        }

        static StackObject* CopyToStack_PlayerLeftRoomDele_12(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((AllCommon.Scripts.Photon.PhotonManagerMain)o).PlayerLeftRoomDele;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_PlayerLeftRoomDele_12(ref object o, object v)
        {
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).PlayerLeftRoomDele = (AllCommon.Scripts.Photon.PhotonManagerMain.PlayerLeftRoomDelegate)v;
        }

        /// <summary>
        /// Reads the PlayerLeftRoomDelegate value from the slot, converts it, and stores it. The
        /// pointer it returns is the one it received.
        /// </summary>
        static StackObject* AssignFromStack_PlayerLeftRoomDele_12(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            AllCommon.Scripts.Photon.PhotonManagerMain.PlayerLeftRoomDelegate @PlayerLeftRoomDele = (AllCommon.Scripts.Photon.PhotonManagerMain.PlayerLeftRoomDelegate)typeof(AllCommon.Scripts.Photon.PhotonManagerMain.PlayerLeftRoomDelegate).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).PlayerLeftRoomDele = @PlayerLeftRoomDele;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Suffix 13 links these JoinRandomFailedDele stubs to the fourteenth and last registration
        /// block.
        /// </summary>
        static object get_JoinRandomFailedDele_13(ref object o)
        {
            return ((AllCommon.Scripts.Photon.PhotonManagerMain)o).JoinRandomFailedDele;
        }

        /// <summary>
        /// Pushes JoinRandomFailedDele into the caller's slot and returns the pointer PushObject
        /// gives back.
        /// </summary>
        static StackObject* CopyToStack_JoinRandomFailedDele_13(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((AllCommon.Scripts.Photon.PhotonManagerMain)o).JoinRandomFailedDele;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_JoinRandomFailedDele_13(ref object o, object v)
        {
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).JoinRandomFailedDele = (AllCommon.Scripts.Photon.PhotonManagerMain.JoinRandomFailedDelegate)v;
        }

        /// <summary>
        /// The last field binding. Like the others, it converts the slot's value with the
        /// IsDelegate flag before assigning it, so a failed conversion leaves the old delegate in
        /// place.
        /// </summary>
        static StackObject* AssignFromStack_JoinRandomFailedDele_13(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            AllCommon.Scripts.Photon.PhotonManagerMain.JoinRandomFailedDelegate @JoinRandomFailedDele = (AllCommon.Scripts.Photon.PhotonManagerMain.JoinRandomFailedDelegate)typeof(AllCommon.Scripts.Photon.PhotonManagerMain.JoinRandomFailedDelegate).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            ((AllCommon.Scripts.Photon.PhotonManagerMain)o).JoinRandomFailedDele = @JoinRandomFailedDele;
            return ptr_of_this_method;
        }



    }
}
