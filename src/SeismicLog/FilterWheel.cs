/*
 * Maps OpticalStateSpecific values to two string forms, a short display name and a hardware name,
 * and maps those strings back to values. The static constructor fills both tables once, before any
 * method here runs, and the four methods only read them afterwards. When a value has no entry, the
 * two string forms fall back differently: the display form gives "ERROR", while the hardware form
 * gives the enum's own member name. A lookup from a string that matches no entry gives
 * OpticalStateSpecific.None.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Fennoro.Log.Data;
using Fennoro.Log.Data.Optical;

namespace SeismicLog
{
    public static class FilterWheel
    {
        /// <summary>
        /// Display names keyed by state; OpticalStateSpecific.Camera has no entry here, so its
        /// display form comes back as "ERROR".
        /// </summary>
        private static Dictionary<OpticalStateSpecific, string> _enumToFriendlyName;
        /// <summary>
        /// Hardware names keyed by state; this table holds every key of the display table plus
        /// OpticalStateSpecific.Camera.
        /// </summary>
        private static Dictionary<OpticalStateSpecific, string> _enumToHardwareName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToFriendlyName(this OpticalStateSpecific a)
        {
            if (_enumToFriendlyName.ContainsKey(a))
            {
                return _enumToFriendlyName[a];
            }

            return "ERROR";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToHardwareName(this OpticalStateSpecific a)
        {
            if (_enumToHardwareName.ContainsKey(a))
            {
                return _enumToHardwareName[a];
            }

            // An unmapped state still gets a usable string, its enum member name, rather than a
            // sentinel.
            return a.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OpticalStateSpecific FromFriendlyName(string a)
        {
            if (_enumToFriendlyName.ContainsValue(a))
            {
                // The reverse lookup scans the entries with an exact, case-sensitive comparison,
                // so "visible" gives None while "Visible" gives CameraVisible.
                return _enumToFriendlyName.First(x => x.Value == a).Key;
            }

            return OpticalStateSpecific.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OpticalStateSpecific FromHardwareName(string name)
        {
            if (_enumToHardwareName.ContainsValue(name))
            {
                return _enumToHardwareName.First(x => x.Value == name).Key;
            }

            return OpticalStateSpecific.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static FilterWheel()
        {
            _enumToFriendlyName = new Dictionary<OpticalStateSpecific, string>
            {
                {OpticalStateSpecific.Camera265nm, "265"},
                {OpticalStateSpecific.Camera275nm, "275"},
                {OpticalStateSpecific.Camera300nm, "300"},
                {OpticalStateSpecific.CameraVisible, "Visible"},
                {OpticalStateSpecific.CameraIR, "IR"},
                {OpticalStateSpecific.Camera520nm, "520"},
                {OpticalStateSpecific.Camera525nm, "525"},
                {OpticalStateSpecific.Camera505nm, "505"}
            };
            _enumToHardwareName = new Dictionary<OpticalStateSpecific, string>
            {
                {OpticalStateSpecific.Camera265nm, "A 12"},
                {OpticalStateSpecific.Camera275nm, "B 13"},
                {OpticalStateSpecific.Camera300nm, "C 1 2"},
                {OpticalStateSpecific.CameraVisible, "Visible"},
                {OpticalStateSpecific.Camera, "854 270"},
                {OpticalStateSpecific.CameraIR, "IR"},
                {OpticalStateSpecific.Camera520nm, "520"},
                {OpticalStateSpecific.Camera525nm, "525"},
                {OpticalStateSpecific.Camera505nm, "505"}
            };
        }
    }
}
