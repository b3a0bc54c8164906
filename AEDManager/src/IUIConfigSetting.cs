/*
 * Defines the contract for a UI setting bound to an XMLField, with nullable and read-only flags,
 * help text, display-text sizing and a change event.
 */
using System;
using System.Drawing;

namespace AEDManager
{
	public interface IUIConfigSetting
	{
		bool Nullable { get; set; }
		bool ReadOnly { get; set; }
		XMLField UnderlyingData { get; set; }
		string HelpText { get; set; }
		bool ShowHelp { get; set; }
		string DisplayText { get; set; }
		/// <summary>
		/// Get-only, unlike MinimumDisplayTextSize, so the implementing control supplies the actual
		/// size.
		/// </summary>
		Size DisplayTextSize { get; }
		Size MinimumDisplayTextSize { get; set; }
		void UpdateState();
		event EventHandler DataChanged;
	}
}
