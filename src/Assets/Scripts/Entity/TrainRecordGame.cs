/*
 * Holds user and game ids, score, times, directeye, name, accuracy and two frequencies. Each
 * property reads and writes its private field with no validation. spatialFrequency,
 * flickerFrequency, playtime and score are uint in both this class and GameInfo, and accuracy is a
 * string in both. Values can therefore be copied between the two without conversion.
 */
using UnityEngine;

namespace Scripts.Entity
{
    public class TrainRecordGame
    {
        private uint userid1;
        private uint gameid1;
        private uint score1;
        private uint creattime1;
        private uint playtime1;
        /// <summary>
        /// train_time and playtime are separate, and neither is derived from the other.
        /// </summary>
        private uint train_time1;
        /// <summary>
        /// directeye is a uint with no fixed set of allowed values, the same type as GameInfo.dir.
        /// </summary>
        private uint directeye1;
        private string name1;
        /// <summary>
        /// accuracy stays a string and is stored unparsed.
        /// </summary>
        private string accuracy1;
        private uint spatialFrequency1;
        private uint flickerFrequency1;


        public uint userid
        {
            get { return userid1; }
            set { this.userid1 = value; }
        }

        public uint gameid
        {
            get { return gameid1; }
            set { this.gameid1 = value; }
        }

        public uint score
        {
            get { return score1; }
            set { this.score1 = value; }
        }

        public uint creattime
        {
            get { return creattime1; }
            set { creattime1 = value; }
        }

        public uint playtime
        {
            get { return playtime1; }
            set { this.playtime1 = value; }
        }

        public uint train_time
        {
            get { return train_time1; }
            set { this.train_time1 = value; }
        }

        public uint directeye
        {
            get { return directeye1; }
            set { this.directeye1 = value; }
        }

        public string name
        {
            get { return name1; }
            set { this.name1 = value; }
        }

        public string accuracy
        {
            get { return accuracy1; }
            set { this.accuracy1 = value; }
        }

        public uint spatialFrequency
        {
            get { return spatialFrequency1; }
            set { spatialFrequency1 = value; }
        }

        public uint flickerFrequency
        {
            get { return flickerFrequency1; }
            set { flickerFrequency1 = value; }
        }
    }
}
