// TEMPORARY skeleton: replaced by stubs/Obretec.PDFOne (issue 8)
namespace Obretec.PDFOne { public class PDFDocument : System.ComponentModel.Component {} public class PDFPage {} public class PDFFont {} public class PDFDisplayableTable {} }
namespace Obretec.PDFOne.PDFPrinter { public class PDFPrinter {} }
