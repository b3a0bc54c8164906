// Stands in for the outside PDF library Obretec.PDFOne (not in the repo): the enums 003 uses.
namespace Obretec.PDFOne
{
    public enum PDFMeasurementUnit { PDF_POINT, Inch, Inches, Millimeter, PDF_CENTIMETER }
    public enum PDFCompressionLevel { None, PDF_NO_COMPRESSION, Standard }
    public enum PDFFontEmbedType { Standard12Fonts, PDF_TT_SUBSET }
    // Values match System.Drawing.StringAlignment (Near, Center, Far).
    public enum PDFAlignment { PDF_LEFT = 0 }
    public enum PDFHAlignment { PDF_ALIGN_LEFT = 0, PDF_ALIGN_CENTER = 1, PDF_ALIGN_RIGHT = 2 }
    public enum PDFVAlignment { PDF_ALIGN_CENTER = 1, PDF_ALIGN_BOTTOM = 2 }
    public enum PDFPageLayout { SinglePage }
    public enum PDFPageMode { UseNone }
    public enum PDFVersion { v1_5 }

    static class Units
    {
        /// <summary>Points per unit.</summary>
        public static float ToPt(PDFMeasurementUnit u)
        {
            switch (u)
            {
                case PDFMeasurementUnit.PDF_POINT: return 1f;
                case PDFMeasurementUnit.Millimeter: return 72f / 25.4f;
                case PDFMeasurementUnit.PDF_CENTIMETER: return 72f / 2.54f;
                default: return 72f;
            }
        }
    }
}
