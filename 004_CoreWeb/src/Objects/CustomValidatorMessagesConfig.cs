/*
 * Configuration object, bound through the XML config provider, that holds the messages for
 * delivery-charge price interval validation; the field initializers give the default texts for
 * selecting an interval, overlapping intervals and a start price above the end price.
 */
using System;
using System.Xml.Serialization;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Objects
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Web/CustomValidatorMessagesConfig.xml")]
    public class CustomValidatorMessagesConfig : Config<CustomValidatorMessagesConfig>
    {
        public String DeliveryChargeSelectInterval = "Please select start of interval or end of interval.";
        public String DeliveryChargeCrossInterval = "Selected price crosses other interval(s). Please reselect.";
        public String DeliveryChargeExceedEndPrice = "Start Price must not exceed End Price. Please reselect.";
    }
}
