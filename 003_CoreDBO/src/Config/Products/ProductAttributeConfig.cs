/*
 * Labels a product attribute by its attribute name and selected value. The constructor fills the
 * dictionary that FieldStrings returns.
 */
namespace Core.DBO.Config.Products
{
    using System;
    using norteNia.Core.Config;
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants.Providers;

    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Products/ProductAttributeConfig.xml")]
    public class ProductAttributeConfig : norteNia.Core.Config.Constants.Config<ProductAttributeConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
    {
        public ExtendedDictionary<string, string> FieldStrings
        {
            get { return fieldStrings; }
        }

        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        public ProductAttributeConfig()
        {
            // Attribute.Name is labelled Name. SelectedValue is added both as the dotted path
            // .Value and as a bare key, and both are shown as Value.
            fieldStrings.Add("Attribute.Name", "Name");
            fieldStrings.Add("SelectedValue.Value", "Value");

            fieldStrings.Add("SelectedValue", "Value");
        }
    }
}
