#region Using Directives


#endregion Using Directives

namespace Obretec.PDFOne.PDFDocUtil
{
	#region Enumerations

	#region Public

	#endregion Public

	#region Internal
	#endregion Internal

	#endregion Enumerations
}
