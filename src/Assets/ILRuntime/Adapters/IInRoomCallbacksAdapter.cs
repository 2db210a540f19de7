/*
 * Adapts Photon's IInRoomCallbacks for the hot-fix DLL: CreateCLRInstance wraps a hot-fix class
 * implementing that interface in an Adapter, which CLR code uses as a genuine IInRoomCallbacks.
 * Each room event the Adapter receives is relayed to the like-named interpreted method with the
 * same arguments: a player entering or leaving, a property change, or a master client switch.
 */
using System;
using ExitGames.Client.Photon;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using Photon.Realtime;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntimeAdapter
{
    public class IInRoomCallbacksAdapter : CrossBindingAdaptor
    {
        public override Type BaseCLRType
        {
            get
            {
                return typeof(IInRoomCallbacks);
            }
        }

        public override Type AdaptorType
        {
            get
            {
                return typeof(Adapter);
            }
        }

        public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
        {
            return new Adapter(appdomain, instance);
        }

        /// <summary>
        /// Holds the interpreted instance it stands for; ILInstance exposes that instance as
        /// CrossBindingAdaptorType requires.
        /// </summary>
        public class Adapter : IInRoomCallbacks, CrossBindingAdaptorType
        {
            ILTypeInstance instance;
            ILRuntime.Runtime.Enviorment.AppDomain appdomain;
            bool isInvokingToString;
            CrossBindingMethodInfo<Player> mOnPlayerEnteredRoom_0 = new CrossBindingMethodInfo<Player>("OnPlayerEnteredRoom");
            CrossBindingMethodInfo<Player> mOnPlayerLeftRoom_1 = new CrossBindingMethodInfo<Player>("OnPlayerLeftRoom");
            /// <summary>
            /// Hashtable here is the Photon client's own type from ExitGames.Client.Photon, not
            /// System.Collections.Hashtable, so the generic argument must stay that one.
            /// </summary>
            CrossBindingMethodInfo<Hashtable> mOnRoomPropertiesUpdate_2 = new CrossBindingMethodInfo<Hashtable>("OnRoomPropertiesUpdate");
            /// <summary>
            /// Two type arguments, the player first and then the changed properties, in the order
            /// the interpreted method receives them.
            /// </summary>
            CrossBindingMethodInfo<Player, Hashtable> mOnPlayerPropertiesUpdate_3 = new CrossBindingMethodInfo<Player, Hashtable>("OnPlayerPropertiesUpdate");
            CrossBindingMethodInfo<Player> mOnMasterClientSwitched_4 = new CrossBindingMethodInfo<Player>("OnMasterClientSwitched");

            public Adapter()
            {

            }

            public Adapter(AppDomain appdomain, ILTypeInstance instance)
            {
                this.appdomain = appdomain;
                this.instance = instance;
            }

            public ILTypeInstance ILInstance { get { return instance; } }

            public void OnPlayerEnteredRoom(Player newPlayer)
            {
                mOnPlayerEnteredRoom_0.Invoke(this.instance, newPlayer);
            }

            public void OnPlayerLeftRoom(Player otherPlayer)
            {
                mOnPlayerLeftRoom_1.Invoke(this.instance, otherPlayer);
            }

            public void OnRoomPropertiesUpdate(Hashtable propertiesThatChanged)
            {
                mOnRoomPropertiesUpdate_2.Invoke(this.instance, propertiesThatChanged);
            }

            public void OnPlayerPropertiesUpdate(Player targetPlayer, Hashtable changedProps)
            {
                mOnPlayerPropertiesUpdate_3.Invoke(this.instance, targetPlayer, changedProps);
            }

            public void OnMasterClientSwitched(Player newMasterClient)
            {
                mOnMasterClientSwitched_4.Invoke(this.instance, newMasterClient);
            }

            /// <summary>
            /// Calls the interpreted ToString only when the hot-fix type overrides it, or none is
            /// found, and no such call is already under way. Otherwise, including when the override
            /// is a CLR method, the wrapped type's full name is returned.
            /// </summary>
            public override string ToString()
            {
                IMethod m = appdomain.ObjectType.GetMethod("ToString", 0);
                m = instance.Type.GetVirtualMethod(m);
                if (m == null || m is ILMethod)
                {
                    if (!isInvokingToString)
                    {
                        isInvokingToString = true;
                        string res = instance.ToString();
                        isInvokingToString = false;
                        return res;
                    }
                    else
                        return instance.Type.FullName;
                }
                else
                    return instance.Type.FullName;
            }
        }
    }
}
