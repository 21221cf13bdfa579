using System;
using System.Collections.Generic;
using Soomla.Traceback.Singletons;
using UnityEngine;

#if SOOMLA_UNITY_JSON_SERIALIZE
using UnityJSON;
#else
using Soomla.MiniJSON;
#endif

namespace Soomla.Traceback
{
    public class SoomlaTraceback : CodeGeneratedSingleton {
        private const string TAG = "SOOMLA Traceback";
        private const bool DEBUG = false;

        protected override bool DontDestroySingleton {
            get { return true; }
        }

        /// <summary>
        /// 初始化“Soomla”traceback监控数据平台
        /// </summary>
        /// <param name="soomlaProjectId">输入申请到“Soomla”Connector的项目ID</param>
        /// <param name="soomlaCustomUserId">输入“Soomla”Connector的用户ID</param>
        public static void Initialize(string soomlaProjectId, string soomlaCustomUserId) {
            Initialize(soomlaProjectId, soomlaCustomUserId, false);
        }

        /// <summary>
        /// 初始化“Soomla”traceback监控数据平台
        /// </summary>
        /// <param name="soomlaProjectId">输入申请到“Soomla”Connector的项目ID</param>
        /// <param name="soomlaCustomUserId">输入“Soomla”Connector的用户ID</param>
        /// <param name="useIap">用于表示IAP集成在项目中（无需加载SOOMLA IAP，但可以先集成）</param>
        public static void Initialize(string soomlaProjectId, string soomlaCustomUserId, bool useIap) {
            UnitySingleton.GetInstance<SoomlaTraceback>();

#if UNITY_ANDROID && !UNITY_EDITOR
            AndroidJNI.PushLocalFrame(100);
            using (var androidLogClass = new AndroidJavaClass("com.soomla.traceback.LogUtils")) {
                androidLogClass.SetStatic("logDebug", DEBUG);
            }
            AndroidJNI.PopLocalFrame(IntPtr.Zero);

            TracebackUtils.LogDebug(TAG, "SOOMLA/UNITY " + string.Format("Initializing Traceback"));
            AndroidJNI.PushLocalFrame(100);
            using (var ssJavaClass = new AndroidJavaClass("com.soomla.traceback.unity.SoomlaTraceback")) {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                ssJavaClass.CallStatic("initialize", activity, soomlaProjectId, soomlaCustomUserId, useIap);
            }
            AndroidJNI.PopLocalFrame(IntPtr.Zero);
#endif
        }

        /// <summary>
        /// 初始化“Soomla”traceback监控数据平台
        /// soomlaCustomUserId设置为Advertising ID、Android ID、或Unique ID
        /// </summary>
        /// <param name="soomlaProjectId">输入申请到“Soomla”Connector的项目ID</param>
        public static void InitializeWithAutoUserId(string soomlaProjectId) {
            InitializeWithAutoUserId(soomlaProjectId, false);
        }

        /// <summary>
        /// 初始化“Soomla”traceback监控数据平台
        /// soomlaCustomUserId设置为Advertising ID、Android ID、或Unique ID
        /// </summary>
        /// <param name="soomlaProjectId">输入申请到“Soomla”Connector的项目ID</param>
        /// <param name="useIap">用于表示IAP集成在项目中（无需加载SOOMLA IAP，但可以先集成）</param>
        public static void InitializeWithAutoUserId(string soomlaProjectId, bool useIap) {
            UnitySingleton.GetInstance<SoomlaTraceback>();

#if UNITY_ANDROID && !UNITY_EDITOR
            AndroidJNI.PushLocalFrame(100);
            using (var androidLogClass = new AndroidJavaClass("com.soomla.traceback.LogUtils")) {
                androidLogClass.SetStatic("logDebug", DEBUG);
            }
            AndroidJNI.PopLocalFrame(IntPtr.Zero);

            TracebackUtils.LogDebug(TAG, "SOOMLA/UNITY " + string.Format("Initializing Traceback with auto uid"));
            AndroidJNI.PushLocalFrame(100);
            using (var ssJavaClass = new AndroidJavaClass("com.soomla.traceback.unity.SoomlaTraceback")) {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
                ssJavaClass.CallStatic("initializeWithAutoUserId", activity, soomlaProjectId, useIap);
            }
            AndroidJNI.PopLocalFrame(IntPtr.Zero);
#endif
        }

        /// <summary>
        /// 用户状态改变时，即不再同意向我们收集数据
        /// </summary>
        /// <param name="consent">是否同意收集数据</param>
        public static void SetUserConsent(bool consent) {
#if UNITY_ANDROID && !UNITY_EDITOR
		AndroidJNI.PushLocalFrame(100);
		using (var ssJavaClass = new AndroidJavaClass("com.soomla.traceback.unity.SoomlaTraceback")) {
			ssJavaClass.CallStatic("setUserConsent", consent);
		}
		AndroidJNI.PopLocalFrame(IntPtr.Zero);
#endif
        }

        /// <summary>
        /// 设置定制标签，允许按标签过滤EventLogs页面的事件结果
        /// </summary>
        /// <param name="tags">tags to add</param>
        public static void AddTags(List<string> tags) {
#if UNITY_ANDROID && !UNITY_EDITOR
		AndroidJNI.PushLocalFrame(100);
		using (var ssJavaClass = new AndroidJavaClass("com.soomla.traceback.unity.SoomlaTraceback")) {
			ssJavaClass.CallStatic("addTags", convertListToJson(tags));
		}
		AndroidJNI.PopLocalFrame(IntPtr.Zero);
#endif
        }


        /// <summary>
        /// 删除之前设置的定制标记
        /// </summary>
        /// <param name="tags">tags to remove</param>
        public static void RemoveTags(List<string> tags) {
#if UNITY_ANDROID && !UNITY_EDITOR
		AndroidJNI.PushLocalFrame(100);
		using (var ssJavaClass = new AndroidJavaClass("com.soomla.traceback.unity.SoomlaTraceback")) {
			ssJavaClass.CallStatic("removeTags", convertListToJson(tags));
		}
		AndroidJNI.PopLocalFrame(IntPtr.Zero);
#endif
        }

        /// <summary>
        /// 手动跟踪应用内购买 - 用于Unity
        /// 
        /// 注意：仅使用此方法手动跟踪应用内购买，如果不能使用自动跟踪!
        /// </summary>
        /// <param name="productId">在Google Play的产品ID</param>
        /// <param name="price">Price in current locale's currency.</param>
        /// <param name="currency">Currency of the purchase, ISO 4217 string formatted (e.g. "USD", "GBP")</param>
        public static void OnInAppPurchaseCompleted(string productId, double price, string currency) {
#if UNITY_ANDROID && !UNITY_EDITOR
		AndroidJNI.PushLocalFrame(100);
		using (var ssJavaClass = new AndroidJavaClass("com.soomla.traceback.unity.SoomlaTraceback")) {
			ssJavaClass.CallStatic("onInAppPurchaseCompleted", productId, price, currency);
		}
		AndroidJNI.PopLocalFrame(IntPtr.Zero);
#endif
        }

        private static string convertListToJson(List<string> list) {
            if (list == null || list.Count == 0) {
                return string.Empty;
            }

            JSONObject json = new JSONObject();
            foreach (string item in list) {
                json.Add(item);
            }
            return json.ToString();
        }
    }
}
