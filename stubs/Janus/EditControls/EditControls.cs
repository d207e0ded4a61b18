// Stand-in for the Janus control suite (Janus.Windows.EditControls), written from the program's
// calls: button, radio button, check box, combo box with text/value items and group box over their
// System.Windows.Forms counterparts. The visual styles are kept and not drawn.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.EditControls
{
	public enum ComboStyle { Combo, DropDownList }

	public enum FrameStyle { Default, Top, Bottom }

	// Ein Button, also auch AcceptButton/CancelButton eines Formulars mit DialogResult
	public class UIButton : Button
	{
		public Janus.Windows.UI.VisualStyle VisualStyle { get; set; }
	}

	// Schließt die anderen Optionsfelder desselben Containers aus
	public class UIRadioButton : RadioButton
	{
		public Janus.Windows.UI.VisualStyle VisualStyle { get; set; }
	}

	public class UICheckBox : CheckBox
	{
		public Janus.Windows.UI.VisualStyle VisualStyle { get; set; }

		public Icon Icon { get; set; }
	}

	public class UIGroupBox : GroupBox, ISupportInitialize
	{
		public UIGroupBox()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		public FrameStyle FrameStyle { get; set; }

		public Janus.Windows.UI.Dock.PanelVisualStyle VisualStyle { get; set; }

		public void BeginInit() { }

		public void EndInit() { }
	}

	public class UIComboBoxItem
	{
		public UIComboBoxItem(string text, object value)
		{
			Text = text;
			Value = value;
		}

		public string Text { get; }
		public object Value { get; }

		public override string ToString() => Text;
	}

	public class UIComboBoxItemCollection
	{
		private readonly ComboBox owner;

		internal UIComboBoxItemCollection(ComboBox owner) { this.owner = owner; }

		public int Count => owner.Items.Count;
		public UIComboBoxItem this[int index] => (UIComboBoxItem)owner.Items[index];

		// Ohne Wert ist der Wert der Text
		public UIComboBoxItem Add(string text) => Add(text, text);

		public UIComboBoxItem Add(string text, object value)
		{
			var item = new UIComboBoxItem(text, value);
			owner.Items.Add(item);
			return item;
		}

		public void Clear() => owner.Items.Clear();
	}

	// Index, Wert oder Text außerhalb der Liste lassen die Auswahl unverändert
	public class UIComboBox : ComboBox
	{
		public UIComboBox()
		{
			Items = new UIComboBoxItemCollection(this);
		}

		public ComboStyle ComboStyle
		{
			get => DropDownStyle == ComboBoxStyle.DropDownList ? ComboStyle.DropDownList : ComboStyle.Combo;
			set => DropDownStyle = value == ComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
		}

		public Janus.Windows.UI.BorderStyle BorderStyle { get; set; }

		public Janus.Windows.UI.VisualStyle VisualStyle { get; set; }

		public new UIComboBoxItemCollection Items { get; }

		public override int SelectedIndex
		{
			get => base.SelectedIndex;
			set { if (value >= -1 && value < base.Items.Count) base.SelectedIndex = value; }
		}

		public new object SelectedValue
		{
			get => (SelectedItem as UIComboBoxItem)?.Value;
			set
			{
				for (int i = 0; i < Items.Count; i++)
				{
					object v = Items[i].Value;
					if (Equals(v, value) || v != null && value != null && v.ToString() == value.ToString())
					{
						SelectedIndex = i;
						return;
					}
				}
			}
		}

		// In DropDownList wählt der Text den Eintrag gleichen Texts
		public override string Text
		{
			get => base.Text;
			set
			{
				if (DropDownStyle != ComboBoxStyle.DropDownList) base.Text = value;
				else if (SelectedIndex < 0 || GetItemText(SelectedItem) != value)
				{
					int i = FindStringExact(value);
					if (i >= 0) SelectedIndex = i;
				}
			}
		}
	}
}
