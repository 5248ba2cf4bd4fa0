using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;


namespace SurveyToGo.API.Helper
{
    /// Defines a kind of TypeConverter that converts value to their text-based form.
    /// <summary>
    /// General type convertor
    /// </summary>
    public class ClassTypeConv : TypeConverter
    {
        /// <summary>
        /// Converts the specified value from one generic object to another
        /// </summary>
        /// <param name="context">The type control context.</param>
        /// <param name="culture">The culture.</param>
        /// <param name="value">The value.</param>
        /// <param name="destinationType">Type of the destination.</param>
        /// <returns>Returns the converted to string.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Null shows as "(None)". Every other value becomes its ToString(), whatever the
            // destinationType.
            if (value == null)
            {
                return "(None)";
            }

            return value.ToString();
        }

        /// <summary>
        /// Converts an object to a string
        /// </summary>
        /// <param name="context">The type control context.</param>
        /// <param name="culture">The culture.</param>
        /// <param name="value">The value.</param>
        /// <returns>Returns the converted object as a string.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            return base.ConvertFrom(context, culture, value);
        }

		/// <summary>
		/// Returns a value indicating whether this converter can convert an object in the
		/// given source type to the native type of the converter using the context.
		/// </summary>
		/// <param name="context">The type control context.</param>
		/// <param name="sourceType">Source data type.</param>
		/// <returns>Returns if the context can convert the data type.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return base.CanConvertFrom(context, sourceType);
        }

		/// <summary>
		/// Returns a value indicating whether this converter can convert an object to the
		/// given destination type using the context.
		/// </summary>
		/// <param name="context">The type control context.</param>
		/// <param name="destinationType">Type of the destination.</param>
		/// <returns>Returns if the context can convert the type.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return base.CanConvertTo(context, destinationType);
        }

		/// <summary>
		/// Returns whether the given value object is valid for this type and for the specified context.
		/// </summary>
		/// <param name="context">The type control context.</param>
		/// <param name="value">The value.</param>
		/// <returns>Returns value if valid or not.</returns>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            return base.IsValid(context, value);
        }

		/// <summary>
		/// Creates an instance of the Type that this TypeConverter is associated with, using the specified context, given a set of property values for the object.
		/// </summary>
		/// <param name="context">The type control context.</param>
		/// <param name="propertyValues">A dictionary of new property values.</param>
		/// <returns>Returns the instance of the Type.</returns>
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            return base.CreateInstance(context, propertyValues);
        }

		/// <summary>
		/// Gets the properties.
		/// </summary>
		/// <param name="context">The type control context.</param>
		/// <param name="value">The value.</param>
		/// <param name="attributes">The attributes.</param>
		/// <returns>Returns the properties.</returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // value must be non-null. The properties come from its runtime type, not the declared
            // type, so property grids can expand derived objects.
            return System.ComponentModel.TypeDescriptor.GetProperties(value.GetType(), attributes);
        }

        /// <summary>
        /// Gets the properties supported.
        /// </summary>
        /// <param name="context">The type control context.</param>
        /// <returns>Returns true always.</returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Always true, so editors show every value of this type as expandable.
            return true;
        }
    }
}
