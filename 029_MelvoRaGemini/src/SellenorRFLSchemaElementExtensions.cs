using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Timer;
using MelvoRa.Cymerel.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Gemini
{
    /// <summary>
    /// Class providing extension methods to <see cref="SellenorRFLSchemaElement"/> and types containing <see cref="SellenorRFLSchemaElement"/>.
    /// </summary>
    public static class SellenorRFLSchemaElementExtensions
    {
        #region Methods

        /// <summary>
        /// Gets the <see cref="SellenorRFLSchemaElement"/> that describes the grouped relation in the given collection.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">values</exception>
        public static SellenorRFLSchemaElement GetOverrideRelation(this IEnumerable<SellenorRFLSchemaElement> values)
        {
            if (values == null)
            {
                throw new ArgumentNullException(nameof(values));
            }

            // Returns null when no element matches. A null element in values throws
            // ArgumentNullException from IsOverrideProperty.
            return values.FirstOrDefault(IsOverrideProperty);
        }

        /// <summary>
        /// Determines whether the given <see cref="SellenorRFLSchemaElement"/> is the override property.
        /// </summary>
        /// <param name="schemaElement">The schema element.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">schemaElement</exception>
        public static bool IsOverrideProperty(SellenorRFLSchemaElement schemaElement)
        {
            if (schemaElement == null)
            {
                throw new ArgumentNullException(nameof(schemaElement));
            }

            // Matches on ColumnName, not Name, ignoring case, so "override" and "OVERRIDE" both
            // count.
            return schemaElement.ColumnName.Equals("Override", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Converts the specified string to the correct type, according to the type of the SellenorRFLSchemaElement, then stores it in the given instance
        /// Throws a SellenorRFLSchemaViolationException if the casting isn't possible or an according setter property can't be found
        /// </summary>
        /// <param name="schemaElement"></param>
        /// <param name="instance">The instance.</param>
        /// <param name="data"></param>
        /// <param name="dateAsLocal">If <c>true</c> and Type of data is <see cref="SellenorDateTime"/> the date is set as local date.</param>
        public static void SetData(this SellenorRFLSchemaElement schemaElement, SellenorReflection instance, string data, bool dateAsLocal)
        {
            object cdata = null;

            // Null bypasses every conversion and is stored as null, whatever the element type.
            if (data == null)
            {
                schemaElement.SetData(instance, null);
                return;
            }

            // For a pure relation element no conversion runs and cdata stays null. Null is then
            // stored and the text is ignored.
            if (!schemaElement.IsPureRelationSE)
            {
                // The name suffix is checked before Type, so any element named ..._refid is parsed
                // as long whatever its declared Type. Parse errors such as FormatException or
                // OverflowException are not caught here.
                if (schemaElement.Name.EndsWith("_refid", StringComparison.OrdinalIgnoreCase))
                    cdata = long.Parse(data);
                else if (schemaElement.Type == typeof(long))
                    cdata = long.Parse(data);
                else if (schemaElement.Type == typeof(SellenorDateTime))
                    cdata = string.IsNullOrWhiteSpace(data) ? SellenorDateTime.InvalidDateTime : SellenorDateTime.Parse(data, dateAsLocal);
                else if (schemaElement.Type == typeof(SellenorWStringArray))
                    cdata = new SellenorWStringArray(data, schemaElement.SplitChar);
                else if (schemaElement.Type == typeof(SellenorTimer))
                    cdata = new SellenorTimer(data);
                else if (schemaElement.Type == typeof(SellenorDuration))
                    cdata = SellenorDuration.Parse(data);
                else if (schemaElement.Type == typeof(byte[]))
                    cdata = MelvoRa.Cymerel.Util.Services.FromHexString(data);
                else if (schemaElement.Type == typeof(bool))
                {
                    // TryParse accepts "true" or "false" in any case. Anything else is true unless
                    // it is exactly "0". Example: "1" and "yes" give true, "0" gives false, and "
                    // 0" gives true.
                    if (bool.TryParse(data, out bool metedata))
                        cdata = metedata;
                    else
                        cdata = !data.Equals("0");
                }
                else
                    cdata = data;
            }

            // Every path ends here, including the fallback that stores the text unchanged as a
            // string.
            schemaElement.SetData(instance, cdata);
        }

        /// <summary>
        /// Creates a <see cref="SellenorDBFilter.SellenorDBFilterNode"/> for the schema element.
        /// </summary>
        /// <param name="schemaElement">The schema element.</param>
        /// <param name="varData">The data.</param>
        /// <returns></returns>
        public static SellenorDBFilter.SellenorDBFilterNode CreateFilter(this SellenorRFLSchemaElement schemaElement, object varData)
        {
            // varData is passed to SellenorDBFilter.F unchanged.
            return SellenorDBFilter.F(schemaElement, varData);
        }

        /// <summary>
        /// Creates a <see cref="SellenorDBFilter.SellenorDBFilterNode"/> for the schema element.
        /// </summary>
        /// <param name="schemaElement">The schema element.</param>
        /// <param name="varData">The data.</param>
        /// <param name="enuCompare">One of the Compare enumeration values.</param>
        /// <returns></returns>
        public static SellenorDBFilter.SellenorDBFilterNode CreateFilter(this SellenorRFLSchemaElement schemaElement, object varData, SellenorDBFilter.Compare enuCompare)
        {
            return SellenorDBFilter.F(schemaElement, varData, enuCompare);
        }

        /// <summary>
        /// Creates a <see cref="SellenorDBFilter.SellenorDBFilterNode"/> for the schema element.
        /// </summary>
        /// <param name="schemaElement">The schema element.</param>
        /// <param name="varData">The data.</param>
        /// <param name="enuCompare">One of the Compare enumeration values.</param>
        /// <param name="caseSensitive"><c>true</c> if the filter should be case sensitive, <c>false</c> otherwise</param>
        /// <returns></returns>
        public static SellenorDBFilter.SellenorDBFilterNode CreateFilter(this SellenorRFLSchemaElement schemaElement, object varData, SellenorDBFilter.Compare enuCompare, bool caseSensitive)
        {
            return SellenorDBFilter.F(schemaElement, varData, enuCompare, caseSensitive);
        }

        /// <summary>
        /// Creates a <see cref="SellenorDBFilter.SellenorDBFilterNode"/> for the schema element.
        /// </summary>
        /// <param name="schemaElement">The schema element.</param>
        /// <param name="varData">The data objects.</param>
        /// <returns></returns>
        public static SellenorDBFilter.SellenorDBFilterNode CreateFilter(this SellenorRFLSchemaElement schemaElement, IEnumerable<object> varData)
        {
            // The values are joined into one string with the element's split char before
            // filtering. The filter therefore gets a single joined value, not a list.
            return SellenorDBFilter.F(schemaElement, JoinBySplitChar(schemaElement, varData));
        }

        /// <summary>
        /// Creates a <see cref="SellenorDBFilter.SellenorDBFilterNode"/> for the schema element.
        /// </summary>
        /// <param name="schemaElement">The schema element.</param>
        /// <param name="varData">The data objects.</param>
        /// <param name="enuCompare">One of the Compare enumeration values.</param>
        /// <returns></returns>
        public static SellenorDBFilter.SellenorDBFilterNode CreateFilter(this SellenorRFLSchemaElement schemaElement, IEnumerable<object> varData, SellenorDBFilter.Compare enuCompare)
        {
            return SellenorDBFilter.F(schemaElement, JoinBySplitChar(schemaElement, varData), enuCompare);
        }

        /// <summary>
        /// Creates a <see cref="SellenorDBFilter.SellenorDBFilterNode"/> for the schema element.
        /// </summary>
        /// <param name="schemaElement">The schema element.</param>
        /// <param name="varData">The data objects.</param>
        /// <param name="enuCompare">One of the Compare enumeration values.</param>
        /// <param name="caseSensitive"><c>true</c> if the filter should be case sensitive, <c>false</c> otherwise</param>
        /// <returns></returns>
        public static SellenorDBFilter.SellenorDBFilterNode CreateFilter(this SellenorRFLSchemaElement schemaElement, IEnumerable<object> varData, SellenorDBFilter.Compare enuCompare, bool caseSensitive)
        {
            return SellenorDBFilter.F(schemaElement, JoinBySplitChar(schemaElement, varData), enuCompare, caseSensitive);
        }

        /// <summary>
        /// Joins the given elements using the <see cref="SellenorRFLSchemaElement.SplitChar"/>.
        /// </summary>
        /// <param name="schemaElement">The schema element.</param>
        /// <param name="collection">The collection to join.</param>
        /// <returns></returns>
        public static string JoinBySplitChar(this SellenorRFLSchemaElement schemaElement, IEnumerable<object> collection)
        {
            // Each item is turned into text with ToString. Example: with split char ",", the
            // values 1, 2 and 3 become "1,2,3". A value that itself contains the split char cannot
            // be told apart afterwards.
            return string.Join(schemaElement.SplitChar, collection);
        }

        /// <summary>
        /// Creates a <see cref="SellenorDBSort.SellenorDBSortNode"/> for the schema element.
        /// </summary>
        /// <param name="schemaElement">The schema element.</param>
        /// <returns></returns>
        public static SellenorDBSort.SellenorDBSortNode CreateSorter(this SellenorRFLSchemaElement schemaElement)
        {
            // true selects ascending order; CreateSorterDesc passes false.
            return SellenorDBSort.S(schemaElement, true);
        }

        /// <summary>
        /// Creates a descending <see cref="SellenorDBSort.SellenorDBSortNode"/> for the schema element.
        /// </summary>
        /// <param name="schemaElement">The schema element.</param>
        /// <returns></returns>
        public static SellenorDBSort.SellenorDBSortNode CreateSorterDesc(this SellenorRFLSchemaElement schemaElement)
        {
            return SellenorDBSort.S(schemaElement, false);
        }

        #endregion Methods
    }
}
