/*
 * Renders a selector's offset and limit as a SQL Server OFFSET/FETCH suffix, writing both numbers
 * into the text as literals instead of adding parameters.
 */
using System;

namespace MelvoRa.Gemini.Serializer.Db.Blocks.SQLServer
{
    internal class PagingConditionBlock : ParameteredBlock
    {
        private readonly SellenorDBSelector _selector;

        public PagingConditionBlock(SellenorDBSelector selector)
        {
            _selector = selector ?? throw new ArgumentNullException(nameof(selector));
        }

        private long OffsetValue
        {
            get
            {
                if (!_selector.HasOffset)
                    return 0;
                return _selector.Offset;
            }
        }

        private long LimitValue
        {
            get
            {
                if (!_selector.HasLimit)
                    return 0;
                return _selector.Limit;
            }
        }

        public string Generate()
        {
            var parameteredSelect = string.Empty;
            // OFFSET is written whenever either value is set, because FETCH cannot stand without
            // it. Offset 20 with limit 10 gives " OFFSET 20 ROWS FETCH FIRST 10 ROWS ONLY", limit
            // 10 alone gives " OFFSET 0 ROWS FETCH FIRST 10 ROWS ONLY", and neither gives "".
            if (_selector.HasOffset || _selector.HasLimit)
            {
                parameteredSelect += @" OFFSET " + OffsetValue +
                                     @" ROWS";
            }
            if (_selector.HasLimit)
            {
                parameteredSelect += @" FETCH FIRST " + LimitValue + @" ROWS ONLY";
            }

            return parameteredSelect;
        }
    }
}
