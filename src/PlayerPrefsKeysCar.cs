    public partial class PlayerPrefsKeys
    {
        /// <summary>
        /// Per-car keys are the car's Name lowercased with the invariant culture plus a suffix, so
        /// a car named Buggy gives buggy_speed; names differing only in case share keys.
        /// </summary>
        private static string CarPrefix(Car car)
        {
            return car.Name.ToLowerInvariant();
        }

        public static string CarLocked(Car car)
        {
            return CarPrefix(car) + "_locked";
        }

        public static string CarCurrentUses(Car car)
        {
            return CarPrefix(car) + "_uses";
        }

        public static string CarLastRepairTime(Car car)
        {
            return CarPrefix(car) + "_last_repair";
        }

        public static string CarSpeedLevel(Car car)
        {
            return CarPrefix(car) + "_speed";
        }

        public static string CarAccelerationLevel(Car car)
        {
            return CarPrefix(car) + "_acceleration";
        }

		public static string CarAmmoLevel(Car car)
		{
			return CarPrefix(car) + "_ammo";
		}

		/// <summary>
		/// Only the name part is lowercased, so this key keeps its capital A, e.g.
		/// buggy_currentAmmo, and stays distinct from the _ammo level key.
		/// </summary>
		public static string CarAmmo(Car car)
		{
			return CarPrefix(car) + "_currentAmmo";
		}

        public static string CarHandlingLevel(Car car)
        {
            return CarPrefix(car) + "_handling";
        }
    }
