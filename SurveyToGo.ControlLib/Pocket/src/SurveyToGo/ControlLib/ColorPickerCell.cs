/*
 * A DataGridView cell that holds a Color, is edited through a ColorPickerControl and is drawn as a
 * color swatch with the color's name optionally beside it. EditType makes the grid use a
 * ColorPickerControl for editing. InitializeEditingControl then passes that control the owning
 * column's ShowText setting and the cell's current Color. Paint has the base class draw everything
 * except the text, then asks GetDisplayLayout to split the cell into a swatch rectangle and a text
 * rectangle. ShowText is read from the owning ColorPickerColumn on every call, so the cell must
 * sit in such a column.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace SurveyToGo.ControlLib
{
  internal class ColorPickerCell : DataGridViewTextBoxCell
  {
    private ColorPickerControl _ColorPicker;

    public ColorPickerCell()
      : base()
    {
    }

    public bool ShowText
    {
      // The cast throws if the owning column is not a ColorPickerColumn. A cell with no owning
      // column throws when ShowText is read.
      get { return ((ColorPickerColumn)this.OwningColumn).ShowText; }
    }

    public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
    {
      base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

      // Because EditType names ColorPickerControl, the grid's editing control is expected to be
      // that type here.
      ColorPickerControl ctl = this.DataGridView.EditingControl as ColorPickerControl;
      ctl.ShowColorName = ShowText;
      _ColorPicker = ctl;
      // Only a real Color value is copied into the picker. A null or non-Color value leaves the
      // control's color as it was.
      if (Value != null && Value.GetType() == typeof(Color))
      {
        ctl.Color = (Color)Value;
      }
    }

    public override Type EditType
    {
      get
      {
        return typeof(ColorPickerControl);
      }
    }

    public override Type ValueType
    {
      get
      {
        return typeof(Color);
      }
    }

    public override object DefaultNewRowValue
    {
      get
      {
        return Color.Black;
      }
    }

    protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
    {
      // With formattedValue cleared, base.Paint draws the background and borders but no text, and
      // the block below draws the swatch and name itself.
      formattedValue = null;
      base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
      Rectangle colorBoxRect = new Rectangle();
      RectangleF textBoxRect = new RectangleF();
      GetDisplayLayout(cellBounds, ref colorBoxRect, ref textBoxRect);

      // The swatch and name are drawn only when the background paint part is requested.
      if ((paintParts & DataGridViewPaintParts.Background) ==  DataGridViewPaintParts.Background)
      {
        SolidBrush cellBackground;
        if (value != null && value.GetType() == typeof(Color))
        {
          cellBackground = new SolidBrush((Color)value);
        }
        else
        {
          // A null or non-Color value fills the swatch with the cell's own back color, so it looks
          // empty.
          cellBackground = new SolidBrush(cellStyle.BackColor);
        }
        graphics.FillRectangle(cellBackground, colorBoxRect);
        graphics.DrawRectangle(Pens.Black, colorBoxRect);
        // Only a Color value has a name to write; a null or non-Color value draws no text.
        Color colorValue = (value is Color) ? (Color)value : Color.Empty;
        if (ShowText && value is Color)
        {
          graphics.DrawString(colorValue.Name.ToString(),
                              cellStyle.Font,
                              Brushes.Black,
                              textBoxRect);
        }

        cellBackground.Dispose();
      }

    }

    public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
    {
      int value;
      // Text that parses as hexadecimal, such as "FF0000", gets a "0x" prefix before base parsing.
      // Text that does not, such as "Red", is passed on unchanged.
      if (int.TryParse(formattedValue.ToString(), System.Globalization.NumberStyles.HexNumber, null, out value))
      {
          return base.ParseFormattedValue("0x" + formattedValue.ToString(), cellStyle, formattedValueTypeConverter, valueTypeConverter);
      }
      else
      {
          return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
      }        
       
    }


    /// <summary>
    /// For a cell at X=10, Y=20, width 100, height 24 with ShowText on, the swatch is at (12,21)
    /// with size 25x20. The text spans left 42, top 23, right 108, bottom 41. With ShowText off,
    /// the swatch is 96x20 at (12,21) and textBoxRect is left untouched.
    /// </summary>
    protected virtual void GetDisplayLayout(Rectangle CellRect, ref Rectangle colorBoxRect,
                                            ref RectangleF textBoxRect)
    {
      if (ShowText)
      {
        colorBoxRect.X = CellRect.X + 2;
        colorBoxRect.Y = CellRect.Y + 1;
        colorBoxRect.Size = new Size(25,
                                     CellRect.Height - 4);
        textBoxRect = RectangleF.FromLTRB(colorBoxRect.X + colorBoxRect.Width + 5,
                                          colorBoxRect.Y + 2,
                                          CellRect.X + CellRect.Width - 2,
                                          colorBoxRect.Y + colorBoxRect.Height);
      }
      else
      {
        colorBoxRect.X = CellRect.X + 2;
        colorBoxRect.Y = CellRect.Y + 1;
        colorBoxRect.Size = new Size(CellRect.Width - 4,
                                     CellRect.Height - 4);
      }
    }
  }
}
