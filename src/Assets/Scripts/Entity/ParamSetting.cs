/*
 * Groups thirteen unsigned settings, each behind a property that reads and writes its private
 * field without checks. Spatial and flicker frequency come as l/r-prefixed pairs, with a separate
 * tflickerfrequency alongside them. The is_ and is-prefixed flags are uint, not bool, so they
 * accept any non-negative value. Property order differs from field order, which has no effect on
 * behaviour.
 */
namespace Scripts.Entity
{
    /// <summary>
    /// 参数设置
    /// </summary>
    public class ParamSetting
    {
        /// <summary>
        /// All four per-side frequency fields default to 0 when a new instance is created.
        /// </summary>
        private uint lspatialFrequency1;
        private uint lflickerFrequency1;
        private uint rspatialFrequency1;
        private uint rflickerFrequency1;
        /// <summary>
        /// is_selfstart, is_childgame, isstimulback and isflash are uint flags, and nothing
        /// restricts them to 0 or 1.
        /// </summary>
        private uint is_selfstart1;
        private uint is_childgame1;
        /// <summary>
        /// inhibitionarg is a plain uint with no range check on assignment.
        /// </summary>
        private uint inhibitionarg1;
        private uint isstimulback1;
        private uint isflash1;
        /// <summary>
        /// tflickerfrequency is a third flicker value alongside lflickerFrequency and
        /// rflickerFrequency, and its casing differs from theirs.
        /// </summary>
        private uint tflickerfrequency1;
        /// <summary>
        /// dividearg and convergearg are uint here, while ExamData.divide and BlendImprove.divide
        /// are signed int. Copying an int value into them therefore needs an explicit cast.
        /// </summary>
        private uint dividearg1;
        private uint convergearg1;
        /// <summary>
        /// stereopsis shares its name and uint type with StereopsisImprove.stereopsis.
        /// </summary>
        private uint stereopsis1;

        public uint stereopsis
        {
            get { return stereopsis1; }
            set { this.stereopsis1 = value; }
        }

        public uint convergearg
        {
            get { return convergearg1; }
            set { convergearg1 = value; }
        }

        public uint dividearg
        {
            get { return dividearg1; }
            set { dividearg1 = value; }
        }

        public uint isflash
        {
            get { return isflash1; }
            set { this.isflash1 = value; }
        }

        public uint tflickerfrequency
        {
            get { return tflickerfrequency1; }
            set { this.tflickerfrequency1 = value; }
        }

        public uint inhibitionarg
        {
            get { return inhibitionarg1; }
            set { this.inhibitionarg1 = value; }
        }

        public uint isstimulback
        {
            get { return isstimulback1; }
            set { this.isstimulback1 = value; }
        }

        public uint is_selfstart
        {
            get { return is_selfstart1; }
            set { is_selfstart1 = value; }
        }

        public uint is_childgame
        {
            get { return is_childgame1; }
            set { is_childgame1 = value; }
        }
        public uint lspatialFrequency
        {
            get { return lspatialFrequency1; }
            set { this.lspatialFrequency1 = value; }
        }

        public uint lflickerFrequency
        {
            get { return lflickerFrequency1; }
            set { this.lflickerFrequency1 = value; }
        }

        public uint rspatialFrequency
        {
            get { return rspatialFrequency1; }
            set { this.rspatialFrequency1 = value; }
        }

        public uint rflickerFrequency
        {
            get { return rflickerFrequency1; }
            set { this.rflickerFrequency1 = value; }
        }
    }
}
