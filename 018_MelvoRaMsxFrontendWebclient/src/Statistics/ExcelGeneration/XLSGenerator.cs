/*
 * A base for workbook output that chooses between a no-data workbook and the subclass's own
 * output. GenerateXLS checks the subclass's Empty flag and either writes the no-data workbook with
 * the sheet name from the options or calls GenerateXLSImpl.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    using MelvoRa.Msx.Frontend.Serializing;

    // -----------------------------------------------------------------------------------------
    internal abstract class XLSGenerator
    {
        #region Constructors

        // -------------------------------------------------------------------------------------
        protected XLSGenerator()
        {
        }

        #endregion Constructors

        #region Properties

        // -------------------------------------------------------------------------------------
        protected abstract bool Empty { get; }

        #endregion Properties

        #region Methods

        // -------------------------------------------------------------------------------------
        public void GenerateXLS(XLSOptions opt, string outXlsFilePath)
        {
            // DataWSName is read straight from opt, so opt must not be null on this path.
            if (Empty)
            {
                XLSGenerationServices.GenerateXLS_NoData(opt.DataWSName, outXlsFilePath);
            }
            else
            {
                // Subclasses reach their own output only through this branch, so their
                // implementations can assume data is present.
                GenerateXLSImpl(opt, outXlsFilePath);
            }
        }

        // -------------------------------------------------------------------------------------
        protected abstract void GenerateXLSImpl(XLSOptions opt, string outXlsFilePath);

        #endregion Methods
    }
}
