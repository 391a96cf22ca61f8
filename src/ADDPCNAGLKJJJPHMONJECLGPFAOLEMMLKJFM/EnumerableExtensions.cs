using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Xml.Serialization;
using System.Collections;

namespace ADDPCNAGLKJJJPHMONJECLGPFAOLEMMLKJFM
{
    public static class EnumerableExtensions
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MNNLDEBMHBDAIGICNHOOMGFJOPAKMAHPNLDP<T> ToCollection<T>(this IEnumerable<T> enumerable)
        {
            // Fills a new, empty collection from the sequence.
            return AIGLEGDEKBBNJCBNFHENCBOBHEDDEIGOMBIA.KAEFEHKLKLNLKLKGHOLLPCGPLCFPGLGLBBGK(new EMMHNLFEHDGPFGLPHGFLNALEFFIAMHHBGDAH<T>(), enumerable);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MNNLDEBMHBDAIGICNHOOMGFJOPAKMAHPNLDP<T> Concatenate<T>(this IEnumerable<T> coll1, IEnumerable<T> coll2)
        {
            // Inputs that are already this collection type are used as they are; any other input
            // is converted first.
            MNNLDEBMHBDAIGICNHOOMGFJOPAKMAHPNLDP<T> c = coll1 as MNNLDEBMHBDAIGICNHOOMGFJOPAKMAHPNLDP<T>;
            MNNLDEBMHBDAIGICNHOOMGFJOPAKMAHPNLDP<T> a = coll2 as MNNLDEBMHBDAIGICNHOOMGFJOPAKMAHPNLDP<T>;
            var b = c;
            return new MEGMAGBMHELEDFJKGOBIAEGHLNJLLJONBGDK<T>(b ?? coll1.ToCollection(), a ?? coll2.ToCollection());
        }
    }
}
