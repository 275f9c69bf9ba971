    /*
     * Serializable plain data holder grouping a skill's name, streak and percentage values, speed
     * and slider values, and text.
     */
    using System;

    [Serializable]
    public class Skill
    {
        public string name;
        public int sixStreakValue;
        public int overthroughPercentage;
        public float runningSpeed;
        public float sixSliderValue;
        public float overthrowSliderValue;
        public float runningSpeedValue;
        public string infomation;
    }
