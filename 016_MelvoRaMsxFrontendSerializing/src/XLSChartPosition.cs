/*
 * Describes a chart's cell rectangle by start and end rows and columns as a data contract. Shorter
 * constructors chain down to the four-argument one.
 */
using System.Diagnostics;
using System.Runtime.Serialization;

namespace MelvoRa.Msx.Frontend.Serializing
{
    [DataContract]
    [DebuggerDisplay("{GetType().Name,nq}")]
    public class XLSChartPosition
    {
        [DataMember(Name = nameof(RowStart))]
        public uint RowStart;
        [DataMember(Name = nameof(RowEnd))]
        public uint RowEnd;
        [DataMember(Name = nameof(ColStart))]
        public uint ColStart;
        [DataMember(Name = nameof(ColEnd))]
        public uint ColEnd;

        /// <summary>
        /// The default chains to height 30 and width 20, then to rows 0 to 30 and columns 0 to 20,
        /// so both starts are always 0.
        /// </summary>
        public XLSChartPosition() : this(30, 20)
        { }

        public XLSChartPosition(uint height, uint width)
            : this(0,height,0,width)
        { }
        public XLSChartPosition(uint rowStart, uint rowEnd, uint colStart, uint colEnd)
        {
            this.RowStart = rowStart;
            this.RowEnd = rowEnd;
            this.ColStart = colStart;
            this.ColEnd = colEnd;
        }

    }


}
