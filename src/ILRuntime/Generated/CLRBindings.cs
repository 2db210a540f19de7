/*
 * Registers a fixed set of generated binding classes with an ILRuntime AppDomain, so interpreted
 * scripts can reach these host types through bindings instead of plain reflection. Unity calls
 * RegisterBindingAction at startup, and that method passes Initialize to CLRBindingUtils as a
 * delegate. Initialize then hands the same AppDomain to each binding's Register in the listed
 * order.
 */
using System;

namespace ILRuntime.Runtime.Generated
{
    unsafe class CLRBindings
    {


        /// <summary>
        /// BeforeSceneLoad makes Unity run this once at startup, before the first scene's objects
        /// are loaded.
        /// </summary>
        [UnityEngine.RuntimeInitializeOnLoadMethod(UnityEngine.RuntimeInitializeLoadType.BeforeSceneLoad)]
        static private void RegisterBindingAction()
        {
            ILRuntime.Runtime.CLRBinding.CLRBindingUtils.RegisterBindingAction(Initialize);
        }


        /// <summary>
        /// Initialize the CLR binding, please invoke this AFTER CLR Redirection registration
        /// </summary>
        public static void Initialize(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            GlobalController_Binding.Register(app);
            Scripts_Entity_UserProfile_Binding.Register(app);
            Scripts_Entity_ClinicInfo_Binding.Register(app);
            Photon_Pun_PhotonView_Binding.Register(app);
            AllCommon_Scripts_Photon_PhotonManagerMain_Binding.Register(app);
            Photon_Realtime_TypedLobby_Binding.Register(app);
            Photon_Realtime_AppSettings_Binding.Register(app);
            Photon_Realtime_RoomOptions_Binding.Register(app);
            Photon_Realtime_RoomInfo_Binding.Register(app);
            Photon_Realtime_Player_Binding.Register(app);
            Photon_Realtime_Room_Binding.Register(app);
            // Generic bindings apply only to the exact closed type named, such as a Dictionary
            // keyed by UInt32; other type arguments get no binding here.
            System_Collections_Generic_Dictionary_2_UInt32_XArray_1_Action_1_StreamTool_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_UInt32_XArray_1_Action_1_IMessage_Binding.Register(app);
            AllCommon_Scripts_IO_StreamTool_Binding.Register(app);
            AllCommon_Scripts_Ext_DisposeExt_Binding.Register(app);
            Proto3A_Account_PlayerAction_Binding.Register(app);
            Scripts_NetWork_NetAction_Binding.Register(app);
            Custom_ToolLoom_Binding.Register(app);
            Scripts_Entity_UserInfo_Binding.Register(app);
            Scripts_Entity_GaborData_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_GameObject_ILTypeInstance_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_LinkedList_1_ILTypeInstance_Binding.Register(app);
            // The nested KeyCollection is a separate closed type from its dictionary, so it needs
            // its own binding.
            System_Collections_Generic_Dictionary_2_Int32_LinkedList_1_ILTypeInstance_Binding_KeyCollection_Binding.Register(app);
            ManagerVars_Binding.Register(app);
            Scripts_Entity_UserGame_Binding.Register(app);
        }

        public static void Shutdown(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
        }
    }
}
