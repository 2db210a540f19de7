using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace Scripts.Entity
{
    public class GaborData
    {
        /// <summary>
        /// 5厘米对应多少个像素
        /// </summary>
        public float FiveCMPixel;

        /// <summary>
        /// 10厘米对应的像素点
        /// </summary>
        public float TenCMPixel;

        /// <summary>
        /// 视力
        /// </summary>
        public string NMT;

        /// <summary>
        /// 标定值
        /// </summary>
        public int PPI;

        /// <summary>
        /// 灰色像素值集合
        /// </summary>
        public List<string> GrayStringList;
        /// <summary>
        /// 白 色像素值集合
        /// </summary>
        public List<string> WhiteStringList;
    }
}
