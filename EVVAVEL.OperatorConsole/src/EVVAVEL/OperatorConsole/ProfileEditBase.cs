/*
 * Exposes a profile's items to a PropertyGrid by acting as its own type descriptor. Each visible
 * item becomes a custom PropertyDescriptor whose get, set and reset calls go back to the profile's
 * item-value methods. Item kinds pick their converters and editors when the descriptors are built:
 * enums show "(None)" for zero, arrays show "(Collection)", and colors get a color picker. A
 * static constructor also hooks ProfileBase type resolution, so ResolveType subscribers answer
 * first before a case-insensitive Type.GetType fallback.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SurveyToGo.ClientAPI.Helper;
using System.ComponentModel;
using SurveyToGo.ClientInterface;
using System.Drawing.Design;
using System.Drawing;
using System.Globalization;
using ClassTypeConv = SurveyToGo.API.Helper.ClassTypeConv;


namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Edit Profile 親
    /// リストのコントロールとして流用しているので
    /// PropertyGrid 用のカスタマイズをこちらに集約
    /// </summary>
    public class ProfileEditBase : ProfileBaseForEdit, System.ComponentModel.ICustomTypeDescriptor
    {
        #region ProfileBaseで決められているイベントの読み替え

        static ProfileEditBase()
        {
            // Runs once, before the first use of ProfileEditBase, so the hook is only attached
            // after something touches this class.
            ProfileBase.ResolveType += new ProfileBase.GetTypeHandler(ProfileBase_ResolveType);
        }

        /// <summary>
        /// Optional outside resolver that is consulted first; if several handlers are attached,
        /// only the last one's return value is used.
        /// </summary>
        public static event ProfileBase.GetTypeHandler ResolveType;

        public static Type ProfileBase_ResolveType(string inTypeName)
        {
            Type resolv = null;

            try
            {
                if (ResolveType != null)
                {
                    resolv = ResolveType(inTypeName);
                }

                if (resolv == null)
                {
                    // Falls back to a non-throwing, case-insensitive lookup, which needs an
                    // assembly-qualified name for types outside mscorlib and the calling assembly.
                    resolv = System.Type.GetType(inTypeName, false, true);
                }
            }
            catch
            {
            }

            // Exceptions from a handler or the lookup are swallowed, so the caller gets null for
            // both unknown names and failures.
            return resolv;
        }

        #endregion

        #region アイテムの型変換

        /// <summary>
        /// 列挙型のデフォルトTypeConverter
        /// (None) (None) が見難い為、EnumConverter 時の格好よい表示をカスタマイズ
        /// (なんだが、色々と継承しただけ。)
        /// </summary>
        public class EnumTypeConv<T> : System.ComponentModel.EnumConverter
        {
            public EnumTypeConv() : base(typeof(T))
            {
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {

                if (destinationType == typeof(string))
                {
                    // A null or zero value shows as "(None)" instead of what EnumConverter would
                    // give; nonzero values, flag combinations included, fall through to the base
                    // converter.
                    if (value == null || (int)value == 0)
                    {
                        return "(None)";
                    }
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }

        }

        public class ArrayTypeConv : System.ComponentModel.ArrayConverter
        {
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(string))
                {
                    // Every array, empty or not, shows as "(Collection)" on its row; other target
                    // types keep ArrayConverter behaviour, which still lets the grid expand the
                    // elements.
                    return "(Collection)";
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        #endregion

        #region アイテムクラスの定義

        class MyPropDesc : PropertyDescriptor
        {

            ProfileItemData mItem;
            ProfileBase mProfile;
            /// <summary>
            /// Chooses the descriptor's attributes from the item's kind and array flag. Arrays get
            /// only ArrayTypeConv, while scalar Class, Color and Enum items get a converter, and
            /// Color and Enum also get a UI editor. Other kinds get no attributes, so the grid uses
            /// the property type's defaults.
            /// </summary>
            public static Attribute[] GetAttributeByteItem(ProfileBase inProfile, ProfileItemData inItem)
            {
                List<Attribute> attributes = new List<Attribute>();

                if (inItem.IsArray == false)
                {
                    if (inItem.ItemType == eProfileItemType.Class)
                    {
                        attributes.Add(new TypeConverterAttribute(typeof(ClassTypeConv)));
                    }
                    else if (inItem.ItemType == eProfileItemType.Color)
                    {
                        attributes.Add(new TypeConverterAttribute(typeof(ColorConverter)));
                        attributes.Add(new EditorAttribute(typeof(ColorEditor), typeof(UITypeEditor)));
                    }

                    if (inItem.ItemType == eProfileItemType.Enum)
                    {
                        Type conv = typeof(EnumTypeConv<>);
                        // Closes EnumTypeConv over the item's resolved enum type. For example, an
                        // item resolving to enum type F yields EnumTypeConv<F>, whose constructor
                        // passes typeof(F) to EnumConverter.
                        Type concreteType = conv.MakeGenericType(new Type[] { inProfile.GetItemType(inItem) });
                        attributes.Add(new TypeConverterAttribute(concreteType));
                    }
                    if (inItem.ItemType == eProfileItemType.Enum)
                    {
                        // Every enum item gets FlagEnumUIEditor, whether or not its type is a
                        // flags enum.
                        attributes.Add(new EditorAttribute(typeof(FlagEnumUIEditor), typeof(UITypeEditor)));
                    }
                }
                else
                {
                    //配列の場合
                    attributes.Add(new TypeConverterAttribute(typeof(ArrayTypeConv)));
                }

                return attributes.ToArray();
            }

            /// <summary>
            /// The item's Name becomes the grid's property name; the attributes are fixed here and
            /// are not rebuilt later.
            /// </summary>
            public MyPropDesc(ProfileBase inProfile, ProfileItemData inItem) :
                base(inItem.Name, GetAttributeByteItem(inProfile, inItem))
            {
                mItem = inItem;
                mProfile = inProfile;
            }

            #region PropertyDescriptor メンバ

            public override bool CanResetValue(object component)
            {
                // Reset is always offered, and it clears the stored value through ResetValue.
                return true;
            }

            public override Type ComponentType
            {
                get {
                    return typeof(ProfileBase); 
                }
            }

            /// <summary>
            /// Ignores the component argument and reads from the profile captured at construction;
            /// an item with no stored value shows whatever GetEmptyValue supplies.
            /// </summary>
            public override object GetValue(object component)
            {
                if (mProfile.HasItemValue(mItem))
                {
                    return mProfile.GetItemValue(mItem);
                }
                else
                {
                    return mProfile.GetEmptyValue(mItem);
                }
            }

            public override bool IsReadOnly
            {
                get { return false; }
            }

            public override Type PropertyType
            {
                get
                {
                    return mProfile.GetItemType(mItem);
                }
            }

            public override void ResetValue(object component)
            {
                // After clearing, GetValue falls back to the empty value for this item.
                mProfile.ClearItemValue(mItem);
            }

            public override void SetValue(object component, object value)
            {
                mProfile.SetItemValue(mItem, value);
            }

            public override bool ShouldSerializeValue(object component)
            {
                // Returning true makes the grid show every value in bold, as if it had been
                // changed.
                return true;
            }

            #endregion

            public override string Description
            {
                get
                {
                    return mItem.Description;
                }
            }

            public override string Category
            {
                get
                {
                    return mItem.Category;
                }
            }

            public override string ToString()
            {
                return base.ToString();
            }
        }

        #endregion

        #region 初期化

        /// <summary>
        /// Built once in Init and handed out by GetProperties; items filtered out at construction
        /// never appear later.
        /// </summary>
        MyPropDesc[] mPropDescs;

        /// <summary>
        /// inMinMode で最低限の属性情報のみ表示するか否か
        /// </summary>
        public ProfileEditBase(bool inMinMode, ProfileItemData[] inItemData, Dictionary<int, string> inValues)
            : base(inItemData, inValues)
        {
            // Both constructors build the descriptor list only after the base has stored the item
            // data.
            Init(inMinMode);
        }

        /// <summary>
        /// inMinMode で最低限の属性情報のみ表示するか否か
        /// </summary>
        public ProfileEditBase(bool inMinMode, ProfileItemData[] inItemData, IProfile inProfile)
            : base(inItemData, inProfile)
        {
            Init(inMinMode);
        }

        /// <summary>
        /// Property の リストを作る
        /// </summary>
        private void Init(bool inMinMode)
        {
            List<MyPropDesc> descs = new List<MyPropDesc>();

            // Example: with items A (Hidden), B (ShowInMinimalMode false) and C, minimal mode
            // lists only C, and normal mode lists B and C.
            for (int i = 0; i < mProfileData.Length; i++)
            {
                if (mProfileData[i].Hidden)
                {
                    continue;
                }
                if (inMinMode && mProfileData[i].ShowInMinimalMode == false)
                {
                    continue;
                }
                // Passing this binds each descriptor to this instance, so its reads and writes act
                // on this profile whatever component the grid passes.
                descs.Add(new MyPropDesc(this, mProfileData[i]));
            }
            mPropDescs = descs.ToArray();
        }

        #endregion

        #region ICustomTypeDescriptor メンバ

        public TypeConverter GetConverter()
        {
            // The true flag makes TypeDescriptor skip this ICustomTypeDescriptor, which stops
            // these methods from calling back into themselves.
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Returning this makes the grid pass this object as the component to every descriptor
            // call.
            return this;
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Attribute filters from the grid, such as Browsable, are ignored, and every built
            // descriptor is returned.
            return GetProperties();
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // Returns the descriptors from Init in item order.
            return new PropertyDescriptorCollection(mPropDescs);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        #endregion
    }
}
