#region Using Directives


#endregion Using Directives

namespace Obretec.PDFOne.PDFDocUtil
{
	#region Enumerations
	#region Internal
	#endregion Internal
	#endregion Enumerations
}
