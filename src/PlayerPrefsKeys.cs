    public partial class PlayerPrefsKeys
    {
        /// <summary>
        /// Fixed key strings for stored settings; changing one leaves values saved under the old
        /// text unread by code using the constant.
        /// </summary>
        public const string ControlType = "control_type";
        public const string GarageSelectedCar = "garage_selected";

        public const string Cash = "cash";

        public const string Sound = "sound";
        public const string Music = "music";

        public const string TwitterShare = "twitter";
        public const string FacebookShare = "facebook";
    }
