using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    internal class WorkBook : IDisposable
    {
        private readonly SpreadsheetDocument _document;
        internal WorkBook( string filename )
        {
            // With autoSave false, changes to the parts are written only by explicit Save calls,
            // which is why the stylesheet and the shared string table are saved right after they
            // change.
            _document = SpreadsheetDocument.Create( filename, SpreadsheetDocumentType.Workbook, false );

            var workbookPart = _document.AddWorkbookPart();
            workbookPart.Workbook = new Workbook();
            workbookPart.Workbook.AppendChild( new Sheets() );

            var sharedStringTablePart = workbookPart.AddNewPart<SharedStringTablePart>();
            sharedStringTablePart.SharedStringTable = new SharedStringTable();

            WorkbookStylesPart styles = workbookPart.AddNewPart<WorkbookStylesPart>();
            styles.Stylesheet = Styles.CreateStylesheet();
            styles.Stylesheet.Save();
        }

        internal WorkSheet CreateWorkSheet( string sheetName )
        {
            return new WorkSheet( this, sheetName );
        }

        /// <summary>
        /// Beschafft den SharedString-Index fuer einen Text.
        /// Ein String in einem Excel-Workbook wird auf den Index von SharedStringTable gemappt.
        /// Existiert der Text bereits in der Tabelle wird der vorhandene Index zurueckgegeben.
        /// Existiert der Text noch nicht wird er in die SharedStringTable aufgenommen
        /// und der neue Index zurueckgegeben.
        /// </summary>
        /// <returns>Den Index des Textes in der SharedStringTable</returns>
        internal int GetSharedStringIndex( string text )
        {
            SharedStringTable sst = _document.WorkbookPart.SharedStringTablePart.SharedStringTable;

            int index = 0;

            foreach( SharedStringItem item in sst.Elements<SharedStringItem>() )
            {
                // Texts are matched by InnerText, and the first match wins.
                if( item.InnerText == text )
                    return index;

                index++;
            }

            // After the loop, index equals the item count, so it is the position of the appended
            // item; with three entries the new text gets index 3.
            sst.AppendChild( new SharedStringItem( new Text( text ) ) );
            sst.Save();

            return index;
        }
        
        internal WorkbookPart Part()
        {
            return _document.WorkbookPart;
        }

        #region IDisposable Support

        protected virtual void Dispose( bool disposing )
        {
            if( !disposedValue )
            {
                // From the finalizer the document is left alone, since managed objects may already
                // be finalized.
                if( disposing )
                    _document.Dispose();

                disposedValue = true;
            }
        }

        ~WorkBook()
        {
            Dispose( false );
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        private bool disposedValue = false;

        #endregion        
    }
}
