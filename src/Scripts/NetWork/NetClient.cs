/*
 * Wraps one SQ_Amblyopia_API connection. It connects to the host and port in the version config,
 * and sends the login only after the connection succeeds. Each incoming JSON message then goes to
 * the single handler registered for its protocol number. Protocol 0 is answered as a heartbeat,
 * and code -13002 starts a re-login instead of a dispatch. ConnectToLogin fetches the stored
 * credentials through NetHelper.Instance, so NetHelper must already exist.
 */
using Custom;
using Newtonsoft.Json;
using SQ_Amblyopia_DLL;
using System;
using System.Collections.Generic;
using UnityEngine;
using libx;

namespace Scripts.NetWork
{

    public class NetClient
    {
        public bool isConnected;

        public int heartInterval;

        /// <summary>
        /// Counts retries confirmed from the reconnect dialog; a successful Connect sets it back to
        /// 0.
        /// </summary>
        public int ReconnectTimes;

        bool mIsNeedToQuit = false;
        
        
        public SQ_Amblyopia_API API;
        /// <summary>
        /// Maps a protocol number to its handler; a protocol holds at most one handler, added by
        /// RegisterCallBack and read by ReceiveCallback.
        /// </summary>
        Dictionary<int, Action<string>> listenerMapping;

        public void Dispose()
        {
            mIsNeedToQuit = true;
            // The null check makes a repeat call do nothing, because API is set to null after the
            // first one.
            if (API != null)
            {
                API.DisConnect();

                API.Dispose();
                API = null;
            }
        }

        public NetClient()
        {
            API = new SQ_Amblyopia_API();
            listenerMapping = new Dictionary<int, Action<string>>();
        }

        public void ReConnect()
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                Debug.Log($"网络连接失败！");
                Alert.Instance.ShowReconnect(() =>
                {
                    Debug.Log($"Reconnect");
                    // The count rises before the check: starting at 0, clicks 1 to 4 each retry
                    // through ConnectToLogin, and click 5 shows the quit warning instead.
                    ReconnectTimes++;
                    if (ReconnectTimes >= 5)
                    {
                        Alert.Instance.ShowWarn("连续多次重连后未能重连成功，系统即将关闭，请检查您的网络或者检查网络连接限制", () => 
                        {
                            GlobalController.Instance.ApplicationQuit();
                        });
                        return;
                    }
                   ConnectToLogin();
                
                });
            });
        }
        
        public void ConnectToLogin()
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                // With no network nothing happens until GlobalController.reConnectTimes reaches 6
                // (raised by NetHelper.TimeReConnect); after that the reconnect dialog opens.
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    if (GlobalController.Instance.reConnectTimes >= 6)
                    {
                        ReConnect();
                    }
                    else
                    {
                        return;
                    }
                }
                else if (GlobalController.Instance.UserProfile != null)
                {
                    // Logs in again with the stored account and password; without a UserProfile
                    // there is nothing to log in with.
                    NetHelper.Instance.ConnectAndLogin(GlobalController.Instance.UserProfile.szAccounts, GlobalController.Instance.UserProfile.szPassword);
                }
                else
                {
                    return;
                }
            });
        }
        public void ConnectAndLogin(Action<string, string, string, string> login, string account, string password, string deviceInfo, string deviceVersion)
        {
            Debug.Log("Connect to: Host-" + libx.Assets.VersionConfig.Config.Host + ",Port-" + libx.Assets.VersionConfig.Config.Port);
            // The login delegate runs only from Connect's success callback, so no login goes out
            // before the socket is open.
            API.Connect(libx.Assets.VersionConfig.Config.Host, libx.Assets.VersionConfig.Config.Port, () => 
            {
                ReconnectTimes = 0;
                login(account, password, deviceInfo, deviceVersion);
            }, FailedCallBack, ReceiveCallback);
        }

        public void ConnectAndWeChatLogin(Action<string, string, string, string, string, string, string> login, string openId,string unionId,string nickname,string headImgUrl,string province,string city,string deviceInfo)
        {
            Debug.Log("Connect to: Host-" + libx.Assets.VersionConfig.Config.Host + ",Port-" + libx.Assets.VersionConfig.Config.Port);
            API.Connect(libx.Assets.VersionConfig.Config.Host, libx.Assets.VersionConfig.Config.Port, () =>
            {
                ReconnectTimes = 0;
                login(openId, unionId, nickname, headImgUrl, province, city, deviceInfo);
            }, FailedCallBack, ReceiveCallback);
        }

        public bool RegisterCallBack(int protocol, Action<string> callBack)
        {
            Action<string> action = null;
            // A second registration for the same protocol returns false and keeps the first
            // handler; unregister first to replace it.
            listenerMapping.TryGetValue(protocol, out action);
            if (action != null)
            {
                Debug.Log("已经存在此回调注册！");
                return false;
            }

            Debug.Log($"AddListener:{protocol}");
            listenerMapping.Add(protocol, callBack);
            return true;
        }

        public bool UnRegisterCallBack(int protocol)
        {
            Action<string> action = null;
            listenerMapping.TryGetValue(protocol, out action);
            if (action != null)
            {
                listenerMapping.Remove(protocol);
                return true;
            }

            Debug.Log($"不存在此回调！");
            return false;
        }
        void FailedCallBack()
        {
            // The dialog gets no action, so confirming it starts no retry from here.
            ToolLoom.QueueOnMainThread(() =>
            {
                Alert.Instance.ShowReconnect(null);
            });
        }

        void ReceiveCallback(string json)
        {
            var data = JsonConvert.DeserializeObject<ModelCallback>(json);
            if (data.protocol > 0)
            {
                Debug.Log($"protocol：{data.protocol}");
                Debug.Log($"data：{data.data}");
            }
                

            // Protocol 0 is the heartbeat: it is answered at once and never passed to a handler.
            if (data.protocol == 0)
            {
                heartInterval = 0;
                API.Heart();
                return;
            }

            // Starts a full re-login behind the loading screen. isReConnect stays set, so the next
            // ordinary message clears it and resets both GlobalController counters.
            if(data.code == -13002)
            {
                GlobalController.Instance.isReConnect = true;
                GlobalController.Instance.ShowLoading();
                ConnectToLogin();
                return;
            }
            else if(GlobalController.Instance.isReConnect)
            {
                GlobalController.Instance.isReConnect = false;
                GlobalController.Instance.reConnectTime = 0;
                GlobalController.Instance.reConnectTimes = 0;
            }

            // Handlers run on the thread that delivered the message; NetHelper's handlers queue
            // their own work onto the main thread.
            Action<string> action;
            listenerMapping.TryGetValue(data.protocol, out action);
            if (action != null)
            {
                action(data.data);
            }
            else
            {
                Debug.LogError(string.Format("ReceiveCallback no action protocol:{0}", data.protocol));
            }
        }

    }
	
}
