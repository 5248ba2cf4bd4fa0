/*
 * Grid cell whose value is a Color: when idle it paints a swatch of that color, optionally
 * followed by the color's name, and when edited it hosts a ColorPickerControl. Paint and
 * GetDisplayLayout share one layout so swatch and text line up. ShowText is read from the owning
 * column on each use, so the column must be a ColorPickerColumn. Typed text is first tried as a
 * hex number before normal parsing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using NorsaVia.ControlLib;

namespace NorsaVia.ControlLib
{
    class ColorPickerCell : DataGridViewTextBoxCell
    {
        private ColorPickerControl _ColorPicker;

        public ColorPickerCell()
        {
        }

        public bool ShowText
        {
            get { return ((ColorPickerColumn)OwningColumn).ShowText; }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // The grid builds the editor from EditType, so the control is taken from its
            // EditingControl after the base set-up; the color is copied in only when Value is
            // exactly a Color, otherwise the control keeps what it had.
            ColorPickerControl ctl = DataGridView.EditingControl as ColorPickerControl;
            ctl.ShowColorName = ShowText;
            this._ColorPicker = ctl;

            if (this.Value != null)
            {
                if (Value.GetType() == typeof(Color))
                {
                    ctl.Color = (Color)Value;
                }
            }
        }

        public override Type EditType
        {
            get { return typeof(ColorPickerControl); }
        }

        public override Type ValueType
        {
            get { return typeof(Color); }
        }

        public override object DefaultNewRowValue
        {
            get { return Color.Black; }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Clearing the formatted value lets the base draw background, border and selection
            // without its own text, which would overlap the swatch.
            formattedValue = null;
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            Rectangle ColorBoxRect = new Rectangle();
            RectangleF TextBoxRect = new RectangleF();
            GetDisplayLayout(cellBounds, ref ColorBoxRect, ref TextBoxRect);

            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                SolidBrush cellBackground;
                if (value != null && value.GetType() == typeof(Color))
                {
                    cellBackground = new SolidBrush((Color)value);
                }
                else
                {
                    cellBackground = new SolidBrush(cellStyle.BackColor);
                }

                graphics.FillRectangle(cellBackground, ColorBoxRect);
                graphics.DrawRectangle(Pens.Black, ColorBoxRect);

                // The name is drawn only for a real Color value; a null or other value gets the
                // style's back color in the box and no text.
                Color colorValue = (value is Color ? (Color)value : Color.Empty);
                if (ShowText && value is Color)
                {
                    graphics.DrawString(colorValue.Name.ToString(), cellStyle.Font, Brushes.Black, TextBoxRect);
                }

                cellBackground.Dispose();
            }
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            int numValue;
            // Text that reads as a hexadecimal integer is passed on with a 0x prefix, e.g. "FF"
            // becomes "0xFF"; plain digits match too, so "123" goes on as "0x123". Anything else
            // reaches the base unchanged.
            if (int.TryParse(formattedValue.ToString(), System.Globalization.NumberStyles.HexNumber, null, out numValue) == true)
            {
                return base.ParseFormattedValue("0x" + formattedValue.ToString(), cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
            else
            {
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }

        }

        /// <summary>
        /// With text, the swatch is 25 pixels wide, inset 2 left and 1 top, 4 shorter than the
        /// cell, and the text starts 5 pixels past it; a cell at (0,0) sized 100x20 gives a swatch
        /// of (2,1,25,16) and text from x 32, y 3 to x 98, y 17. Without text the swatch keeps that
        /// origin and is 4 pixels narrower and shorter than the cell.
        /// </summary>
        protected virtual void GetDisplayLayout(Rectangle CellRect, ref Rectangle colorBoxRect, ref RectangleF textBoxRect)
        {
            if (ShowText)
            {
                colorBoxRect.X = CellRect.X + 2;
                colorBoxRect.Y = CellRect.Y + 1;
                colorBoxRect.Size = new Size(25, CellRect.Height - 4);
                textBoxRect = RectangleF.FromLTRB(colorBoxRect.X + colorBoxRect.Width + 5, colorBoxRect.Y+2, CellRect.X + CellRect.Width - 2, colorBoxRect.Y + colorBoxRect.Height);
            }
            else
            {
                colorBoxRect.X = CellRect.X + 2;
                colorBoxRect.Y = CellRect.Y + 1;
                colorBoxRect.Size = new Size(CellRect.Width - 4, CellRect.Height - 4);
            }
        }


    }
}
