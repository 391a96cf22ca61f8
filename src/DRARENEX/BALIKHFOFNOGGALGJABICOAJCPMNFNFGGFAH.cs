using CECMDOICOOHJPDAACOOONJIFOFHAIDIAKEOB;
using Fennoro.Log;
using Fennoro.Log.Analysis;
using Fennoro.Log.Data;
using Fennoro.Log.Data.Process;
using Fennoro.Log.Data.Process.Advanced;
using Fennoro.Log.Drawing;
using Fennoro.Log.PlugIn;
using Fennoro.Log.PlugIn.CurveMaker;
using Fennoro.Util;
using Fennoro.Util.Config;
using Fennoro.Util.Drawing;
using Fennoro.Util.Extension;
using Fennoro.Util.Reporting;
using Fennoro.Util.XML;
using PileCurve;
using SeismicLog;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using TMPGHNOPMGGHONDNOCGOOGPFJDDMPPMEIPLK;
using UMMOOFHKHFLCOJPOCBNIABKBPKDJDPNECMDA;
using UOGLFDKLBNKJCFFAPBNAEKEOUKECDABFCPFM;
using YNMLKEFAOMKLNCHDMBALAPDMUODECAGKEMIK;

namespace DRARENEX
{
    /// <summary>
    /// Notice sent when the measurement system switches; listeners read both settings to convert
    /// values they already hold.
    /// </summary>
    public class UnitSystemChange
    {
        /// <summary>
        /// Nullable, so a notice can carry no previous system; listeners must handle null before
        /// converting.
        /// </summary>
        public readonly UnitSystem? OldSystem;
        public readonly UnitSystem NewSystem;

        [MethodImpl(MethodImplOptions.NoInlining)]
        #pragma warning disable 1591
        public UnitSystemChange(UnitSystem? oldSystem, UnitSystem newSystem)
        #pragma warning restore 1591
        {
            // Runs before any field is set, so if it throws, no notice is built.
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            
            OldSystem = oldSystem;
            NewSystem = newSystem;
        }
    }

    /// <summary>
    /// Notice for a unit change confined to one kind of quantity; the system-wide setting is left
    /// as it stands.
    /// </summary>
    public class UnitTypeChange
    {
        public readonly UnitType UnitType;
        /// <summary>
        /// Both units are kept so a listener can convert stored values from old to new without
        /// looking up the prior setting.
        /// </summary>
        public readonly EFMNBNGDODGOEADJJLEABIEKOHJJIBJBHGKC OldUnit;
        public readonly EFMNBNGDODGOEADJJLEABIEKOHJJIBJBHGKC NewUnit;

        [MethodImpl(MethodImplOptions.NoInlining)]
        #pragma warning disable 1591
        public UnitTypeChange(UnitType unitType, EFMNBNGDODGOEADJJLEABIEKOHJJIBJBHGKC oldUnit, EFMNBNGDODGOEADJJLEABIEKOHJJIBJBHGKC newUnit)
        #pragma warning restore 1591
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            
            UnitType = unitType;
            OldUnit = oldUnit;
            NewUnit = newUnit;
        }
    }
}
