/*
 * Static helpers for dialogs, delayed main-thread actions, timestamps, Java-compatible AES and
 * files. Dialog prefabs from Resources are shown again when already instantiated, or instantiated
 * otherwise. Objects are stored in files as JSON with type names. isSameDay builds on the two file
 * methods to remember the last day it ran. GetDeviceInfo reads the two version fields, so they
 * must be set before it is called for the report to carry them.
 */
using Custom;
using Newtonsoft.Json;
using Scripts.Entity;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace Amblyopia
{
    /// <summary>
    /// 通用工具
    /// </summary>
    public static class Tool
    {
        /// <summary>
        /// 安装包子版本号（UpdateScreen 读取 apk_default_version 后设置，登录时上报）
        /// </summary>
        public static string APPSubVersion = "";

        /// <summary>
        /// 本地配置版本号（UpdateScreen 设置）
        /// </summary>
        public static string ConfigVersion = "";

        private static readonly JsonSerializerSettings dataSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.All
        };

        /// <summary>
        /// 加载弹窗：父节点下已有此弹窗则重新显示，否则实例化 Resources 下的 "Prefabs/" + path
        /// </summary>
        public static GameObject LoadDialog(string path, GameObject parent)
        {
            GameObject prefab = Resources.Load<GameObject>("Prefabs/" + path);
            if (prefab == null)
            {
                Debug.LogError("没有找到弹窗预制体:" + path);
                return null;
            }
            Transform parentTransform = parent.transform;
            // Instantiate names a copy after its prefab plus "(Clone)", so a copy made earlier
            // under this parent is found among its direct children. A renamed copy is not found.
            string dialogName = prefab.name + "(Clone)";
            for (int i = 0; i < parentTransform.childCount; i++)
            {
                Transform child = parentTransform.GetChild(i);
                if (child.name == dialogName)
                {
                    child.SetAsLastSibling();
                    // A BaseView shows itself again through Show; any other object is only
                    // activated.
                    BaseView view = child.GetComponent<BaseView>();
                    if (view != null)
                        view.Show();
                    else
                        child.gameObject.SetActive(true);
                    return child.gameObject;
                }
            }
            return GameObject.Instantiate(prefab, parentTransform);
        }

        /// <summary>
        /// 延时 delay 秒后在主线程执行
        /// </summary>
        public static void AddDelayAction(float delay, Action action)
        {
            ToolLoom.QueueOnMainThread(action, delay);
        }

        /// <summary>
        /// 服务器的时间戳（秒）转本地时间
        /// </summary>
        public static DateTime GetDateTimeWithSeconds(long seconds)
        {
            // The argument counts seconds since 1970-01-01 UTC and is shown in the machine's time
            // zone: 0 gives 08:00 on that day under UTC+8.
            return DateTimeOffset.FromUnixTimeSeconds(seconds).LocalDateTime;
        }

        /// <summary>
        /// 字符串是否为空
        /// </summary>
        public static bool CheckNull(string str)
        {
            return string.IsNullOrWhiteSpace(str);
        }

        /// <summary>
        /// 今天是否已经打开过（记录今天的日期）
        /// </summary>
        public static bool isSameDay()
        {
            string path = GlobalController.Instance.BaseDataPath + "lastDay.data";
            string today = DateTime.Now.ToString("yyyyMMdd");
            // A missing or unreadable file gives null, which never equals today. So the first call
            // of each day returns false and writes the date, and later calls that day return true.
            bool same = GetBinaryFormatterData(path) as string == today;
            if (!same)
                SetBinaryFormatterData(today, path);
            return same;
        }

        /// <summary>
        /// AES 加密（与 Java 默认的 AES/ECB/PKCS5Padding 一致，密钥取 UTF8 的前16字节，不足补0）
        /// </summary>
        public static byte[] Encrypt(string text, string key)
        {
            byte[] keyBytes = new byte[16];
            byte[] srcKey = Encoding.UTF8.GetBytes(key);
            // Keys longer than 16 UTF-8 bytes are cut. Shorter keys keep zero bytes at the end, so
            // a 5-byte key is followed by 11 zeros. The key is always AES-128.
            Array.Copy(srcKey, keyBytes, Math.Min(srcKey.Length, keyBytes.Length));
            using (Aes aes = Aes.Create())
            {
                aes.Key = keyBytes;
                // PKCS7 on 16-byte blocks matches Java's PKCS5Padding. Padding is always added, so
                // both 20 bytes and exactly 16 bytes of text give 32 bytes.
                return aes.EncryptEcb(Encoding.UTF8.GetBytes(text), PaddingMode.PKCS7);
            }
        }

        /// <summary>
        /// 字节转 Java 的 byte 取值（-128~127）
        /// </summary>
        public static int[] GetJavaByteRange(byte[] bytes)
        {
            int[] result = new int[bytes.Length];
            for (int i = 0; i < bytes.Length; i++)
            {
                // The sbyte cast maps 128 to 255 onto negative values: 200 gives -56 and 255 gives
                // -1.
                result[i] = (sbyte)bytes[i];
            }
            return result;
        }

        /// <summary>
        /// 设备信息（登录时上报）
        /// </summary>
        public static string GetDeviceInfo()
        {
            DeviceInfo deviceInfo = new DeviceInfo
            {
                platform = Application.platform.ToString(),
                deviceModel = SystemInfo.deviceModel,
                versionInfo = Application.version,
                configVersion = ConfigVersion,
                appSubVersion = APPSubVersion
            };
            return JsonConvert.SerializeObject(deviceInfo);
        }

        /// <summary>
        /// 读取保存在文件里的对象，文件不存在或读不出（如旧版 BinaryFormatter 写的文件）返回 null（原为 BinaryFormatter，现为带类型信息的 JSON）
        /// </summary>
        public static object GetBinaryFormatterData(string path)
        {
            if (!File.Exists(path))
                return null;
            try
            {
                return JsonConvert.DeserializeObject(File.ReadAllText(path), dataSettings);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>
        /// 把对象保存到文件
        /// </summary>
        public static void SetBinaryFormatterData(object data, string path)
        {
            // Overwrites the whole file. dataSettings writes type names, so GetBinaryFormatterData
            // can rebuild the same type.
            File.WriteAllText(path, JsonConvert.SerializeObject(data, dataSettings));
        }
    }
}
