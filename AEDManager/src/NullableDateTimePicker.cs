using System;
using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// A DateTimePicker whose Value can be null. A null value shows an empty box; picking a date
    /// from the drop-down gives it a value again.
    /// </summary>
    public class NullableDateTimePicker : DateTimePicker
    {
        private bool _isNull;
        private DateTimePickerFormat _format;
        private string _customFormat;

        public NullableDateTimePicker()
            : base()
        {
        }

        public new DateTime? Value
        {
            get
            {
                if (_isNull)
                    return null;
                return base.Value;
            }
            set
            {
                if (value == null)
                {
                    if (_isNull)
                        return;
                    // The format is kept so it can be put back when a value returns.
                    _format = this.Format;
                    _customFormat = this.CustomFormat;
                    _isNull = true;
                    this.Format = DateTimePickerFormat.Custom;
                    this.CustomFormat = " ";
                    OnValueChanged(EventArgs.Empty);
                }
                else
                {
                    bool wasNull = _isNull;
                    if (_isNull)
                    {
                        _isNull = false;
                        this.Format = _format;
                        this.CustomFormat = _customFormat;
                    }
                    // Setting the same date raises no ValueChanged, so the change from null is
                    // reported here.
                    if (base.Value != value.Value)
                        base.Value = value.Value;
                    else if (wasNull)
                        OnValueChanged(EventArgs.Empty);
                }
            }
        }

        protected override void OnCloseUp(EventArgs eventargs)
        {
            if (_isNull)
                this.Value = base.Value;
            base.OnCloseUp(eventargs);
        }
    }
}
