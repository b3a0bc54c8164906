using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// This class is used on the device configuration screen for
    /// tying the UI element to its underlying XML field.
    /// </summary>
    public class UIConfigUserControl : System.Windows.Forms.UserControl
    {
        protected XMLField _data;

        protected bool _forceReadOnly;
        protected bool _nullable;

        public UIConfigUserControl()
        {
        }

        public event EventHandler DataChanged;

        protected void _dataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty); 
            }
        }

        public XMLField UnderlyingData
        {
            get { return _data; }
            set
            {
                _data = value;
                UpdateState();
            }
        }

        /// <summary>
        /// Indicates whether the data should be locked by the user
        /// </summary>
        public bool ReadOnly
        {
            get { return _forceReadOnly; }
            set
            {
                _forceReadOnly = value;
                UpdateState();
            }
        }

        /// <summary>
        /// Editing is blocked by the explicit flag, by having no bound field, or by the user's edit
        /// level being too low for the field.
        /// </summary>
        protected bool IsReadOnly
        {
            get
            {
                return _forceReadOnly || _data == null || !AppConfig.UserCanEdit(_data.EditLevel);
            }
        }

        /// <summary>
        /// Indicates whether the data can be set to hasDefaultValue=NOT_DEFINED or
        /// whether the user must select a value.
        /// </summary>
        public bool Nullable
        {
            get
            {
                return _nullable;
            }
            set
            {
                _nullable = value;
                UpdateState();
            }
        }

        /// <summary>
        /// Base version does nothing. Subclasses rebuild their UI from _data, and it is called
        /// again whenever the data, ReadOnly or Nullable changes.
        /// </summary>
        public virtual void UpdateState()
        {}
    }

}
