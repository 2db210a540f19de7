using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace Scripts.Entity
{
    /// <summary>
    /// 弱视中心Unity数据类
    /// 
    /// 该类中每一个字段的注释中均标注该字段的接口类型
    /// </summary>
    public partial class ClinicInfo
    {
        #region Part1-病历号相关信息(接口文档，病例表 part1-病历号)

        /// <summary>
        /// 年龄 -接口 -一读表
        /// </summary>
        public uint Age;

        /// <summary>
        /// 病历号 -接口 -一读表
        /// </summary>
        public string CaseIndex;

        /// <summary>
        /// 性别 -接口 -一读表
        /// </summary>
        public string Gender;

        /// <summary>
        /// 电话 -接口 -一读表
        /// </summary>
        public string Phone;

        /// <summary>
        /// 病人姓名 -接口 -一读表
        /// </summary>
        public string Patient;

        #endregion Part1-病历号相关信息(接口文档，病例表 part1-病历号)

        #region Part2-眼部疾病 数据(接口文档，病例表 part2-眼部疾病)

        /// <summary>
        /// 自发性红字 -接口 -一读表
        /// </summary>
        public string RedReflex;

        /// <summary>
        /// 盲区-右眼 -接口 -一读表
        /// </summary>
        public uint BlindSect_R;

        /// <summary>
        /// 盲区-左眼 -接口 -一读表
        /// </summary>
        public uint BlindSect_L;

        /// <summary>
        /// 视野计分-右眼 -接口 -一读表
        /// </summary>
        public uint Visual_R;

        /// <summary>
        /// 视野计分-左眼 -接口 -一读表
        /// </summary>
        public uint Visual_L;

        /// <summary>
        /// 对象缩小-右眼 -接口 -一读表
        /// </summary>
        public uint Mirror_R;

        /// <summary>
        /// 对象缩小-左眼 -接口 -一读表
        /// </summary>
        public uint Mirror_L;

        /// <summary>
        /// 节律性震颤-右眼 -接口 -一读表
        /// </summary>
        public uint Tremor_R;

        /// <summary>
        /// 节律性震颤-左眼 -接口 -一读表
        /// </summary>
        public uint Tremor_L;

        /// <summary>
        /// 高调视标推移-右眼 -接口(string) -一读表
        /// </summary>
        public string HighTone_R;

        /// <summary>
        /// 高调视标推移-左眼 -接口(string) -一读表
        /// </summary>
        public string HighTone_L;

        #endregion

        #region Part3-眼压检查数据(接口文档，病例表 part11-眼压)

        /// <summary>
        /// 矫正误差检测坐标 -接口 -一读表
        /// </summary>
        public string JiaoZhengWuChaXY;

        /// <summary>
        /// 眼压(左眼) -接口 -一读表
        /// </summary>
        public string YanYa_L;

        /// <summary>
        /// 眼压(右眼) -接口 -一读表
        /// </summary>
        public string YanYa_R;

        #endregion Part3-眼压检查数据(接口文档，病例表 part11-眼压)

        #region Part4-暗示记录相关数据(接口文档，病例表 part4-暗示记录)

        /// <summary>
        /// 暗示成功仪表盘分数(100进制) -接口 -一读表
        /// </summary>
        public string AnShiChengGongYiBiao_Score;

        /// <summary>
        /// 暗示成功手势密码与所用时间 -接口 -一读表
        /// </summary>
        public string AnShiChengGongMiMaTime;

        #endregion Part4-暗示记录相关数据(接口文档，病例表 part4-暗示记录)

        #region Part5-灰度值测试相关数据(接口文档，病例表 part12-灰色测试，part13-白色测试)

        /// <summary>
        /// 灰度测试字符串 -接口 -一读表
        /// </summary>
        public string HuiDuValueTestStr;

        /// <summary>
        /// 白色测试字符串 -接口 -一读表
        /// </summary>
        public string WhiteValueTestStr;

        #endregion

        #region Part6-精细感检测相关数据(接口文档，病例表 part17-精细感检测)

        /// <summary>
        /// 拼图积分(右眼) -接口 -一读表
        /// </summary>
        public uint JiFen_PintuRight;

        /// <summary>
        /// 拼图积分(左眼) -接口 -一读表
        /// </summary>
        public uint JiFen_PintuLeft;

        /// <summary>
        /// 拼线积分(右眼) -接口 -一读表
        /// </summary>
        public uint JiFen_PinxianRight;

        /// <summary>
        /// 拼线积分(左眼) -接口 -一读表
        /// </summary>
        public uint JiFen_PinxianLeft;

        #endregion Part6-精细感检测相关数据(接口文档，病例表 part17-精细感检测)

        #region Part9-视前膜脉冲相关数据(接口文档，病例表 part10-视前膜脉冲检测)

        /// <summary>
        /// 外侧闪光脉冲观察(右眼) -接口 -一读表
        /// </summary>
        public string WWWWWX_shanguangmaichong_R;

        /// <summary>
        /// 外侧闪光脉冲观察(左眼) -接口 -一读表
        /// </summary>
        public string WWWWWX_shanguangmaichong_L;

        /// <summary>
        /// 中质均匀点亮(右眼) -接口 -一读表
        /// </summary>
        public string ZZJYDL_Intermediate_R;

        /// <summary>
        /// 中质均匀点亮(左眼) -接口 -一读表
        /// </summary>
        public string ZZJYDL_Intermediate_L;

        #endregion Part9-视前膜脉冲相关数据(接口文档，病例表 part10-视前膜脉冲检测)

        #region Part10-诊断结果相关数据(接口文档，病例表 part18-诊断结果)

        /// <summary>
        /// 斜视(右眼) -接口 -一读表(无较准ronghe)
        /// </summary>
        public uint Xieshi_Right;

        /// <summary>
        /// 斜视(左眼) -接口 -一读表(无较准ronghe)
        /// </summary>
        public uint Xieshi_Left;

        /// <summary>
        /// 屈光参差-远距(右眼) -接口 -一读表
        /// </summary>
        public uint DistanceOptometry_R;

        /// <summary>
        /// 屈光参差-远距(左眼) -接口 -一读表
        /// </summary>
        public uint DistanceOptometry_L;

        /// <summary>
        /// 屈光参差-近距(右眼) -接口 -一读表
        /// </summary>
        public uint CloseUpOptometry_R;

        /// <summary>
        /// 屈光参差-近距(左眼) -接口 -一读表
        /// </summary>
        public uint CloseUpOptometry_L;

        /// <summary>
        /// 伴随麻痹-右眼 -接口 -一读表
        /// </summary>
        public uint CopaCabana_R;

        /// <summary>
        /// 伴随麻痹-左眼 -接口 -一读表
        /// </summary>
        public uint CopaCabana_L;

        /// <summary>
        /// 神经源性-右眼 -接口 -一读表
        /// </summary>
        public uint Neurogenic_R;

        /// <summary>
        /// 神经源性-左眼 -接口 -一读表
        /// </summary>
        public uint Neurogenic_L;

        /// <summary>
        /// 高度近视-右眼 -接口 -一读表
        /// </summary>
        public uint ProfoundWinksings_R;

        /// <summary>
        /// 高度近视-左眼 -接口 -一读表
        /// </summary>
        public uint ProfoundWinksings_L;

        /// <summary>
        /// 弱视类型-右眼 -接口 -一读表
        /// </summary>
        public string AmblyopiaType_R;

        /// <summary>
        /// 弱视类型-左眼 -接口 -一读表
        /// </summary>
        public string AmblyopiaType_L;

        /// <summary>
        /// 外侧闪光脉冲(右眼) -接口 -一读表
        /// </summary>
        public string WWWWW_Flickering_R;

        /// <summary>
        /// 外侧闪光脉冲(左眼) -接口 -一读表
        /// </summary>
        public string WWWWW_Flickering_L;

        /// <summary>
        /// 中质均匀点亮(右眼) -接口 -一读表
        /// </summary>
        public string ZZJYDL_lightIntermediate_R;

        /// <summary>
        /// 中质均匀点亮(左眼) - 接口 -一读表
        /// </summary>
        public string ZZJYDL_lightIntermediate_L;

        #endregion

        #region Part11-治疗方案数据(接口文档，病例表 part19-治疗方案)

        /// <summary>
        /// 继发症-右眼 -接口 一读表
        /// </summary>
        public string Jifazheng_Right;

        /// <summary>
        /// 继发症-左眼 -接口 一读表
        /// </summary>
        public string Jifazheng_Left;

        /// <summary>
        /// 遮盖渐进组-右眼  -接口 -一读表
        /// </summary>
        public string Zhegaijinjinzu_Right;

        /// <summary>
        /// 遮盖渐进组-左眼  -接口 一读表
        /// </summary>
        public string Zhegaijinjinzu_Left;

        /// <summary>
        /// 壹密视符治疗-右眼  -接口 -一读表
        /// </summary>
        public string ImissPhysical_Right;

        /// <summary>
        /// 壹密视符治疗-左眼  -接口 -一读表
        /// </summary>
        public string ImissPhysical_Left;

        /// <summary>
        /// 连续闪中组-右眼  -接口 -一读表
        /// </summary>
        public string LHZZ_Right;

        /// <summary>
        /// 连续闪中组-左眼 -接口 -一读表
        /// </summary>
        public string LHZZ_Left;

        /// <summary>
        /// 调制点亮组-右眼  -接口 -一读表
        /// </summary>
        public string LightClick_Right;

        /// <summary>
        /// 调制点亮组-左眼  -接口 -一读表
        /// </summary>
        public string LightClick_Left;

        /// <summary>
        /// 后裂解光组-右眼  -接口 -一读表
        /// </summary>
        public string rearSlotted_Right;

        /// <summary>
        /// 后裂解光组-左眼  -接口 -一读表
        /// </summary>
        public string rearSlotted_Left;

        #endregion Part11-治疗方案数据(接口文档，病例表 part19-治疗方案)

        /// <summary>
        /// 要发送的图片的byte集合(屈光参差远距近距图)
        /// </summary>
        public List<byte[]> BytePictureDataList;

        /// <summary>
        /// 新增字段
        /// </summary>
        public string LeftBlindER;

        /// <summary>
        /// Left and right per-eye values are kept as strings. They sit beside the uint fields of
        /// the same names above (BlindSect_L/R), and those uint fields are separate members.
        /// </summary>
        public string LeftBlindGX;
        public string LeftBlindSG;
        public string LeftBlindSM;
        public string RightBlindER;
        public string RightBlindGX;
        public string RightBlindSG;
        public string RightBlindSM;
        /// <summary>
        /// String tremor values, stored separately from the uint Tremor_L and Tremor_R.
        /// </summary>
        public string LeftTremorNumber;
        public string RightTremorNumber;
        /// <summary>
        /// String visual fields for each eye, stored separately from the uint Visual_R and
        /// Visual_L.
        /// </summary>
        public string RightVisualOutstanding;
        public string RightVisualBody;
        public string RightVisualScore;
        public string LeftVisualOutstanding;
        public string LeftVisualBody;
        public string LeftVisualScore;
        /// <summary>
        /// String fields spelled "Miror", as they stand, alongside the uint Mirror_L and Mirror_R.
        /// </summary>
        public string LeftMiror;
        public string RightMiror;

        /// <summary>
        /// Unsigned integer scores, so they cannot hold negative values.
        /// </summary>
        public uint JiFen_Visual_R;
        public uint JiFen_Visual_L;


    }
}
