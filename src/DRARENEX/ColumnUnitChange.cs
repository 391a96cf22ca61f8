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
    /// Notice for a unit change on one kind of data column, carrying the old and new unit so views
    /// can convert and redraw it.
    /// </summary>
    public class ColumnUnitChange
    {
        public readonly ColumnType ColumnType;
        /// <summary>
        /// Not nullable, unlike the system notice, so a previous unit is always supplied.
        /// </summary>
        public readonly EFMNBNGDODGOEADJJLEABIEKOHJJIBJBHGKC OldUnit;
        public readonly EFMNBNGDODGOEADJJLEABIEKOHJJIBJBHGKC NewUnit;

        [MethodImpl(MethodImplOptions.NoInlining)]
        #pragma warning disable 1591
        public ColumnUnitChange(ColumnType columnType, EFMNBNGDODGOEADJJLEABIEKOHJJIBJBHGKC oldUnit, EFMNBNGDODGOEADJJLEABIEKOHJJIBJBHGKC newUnit)
        {
            // Called before the fields are assigned, as in the other notice types.
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            
            ColumnType = columnType;
            OldUnit = oldUnit;
            NewUnit = newUnit;
        }
    }
}
