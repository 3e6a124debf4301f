// Stands in for ProtX's (SagePay's) DefaultProtXAssistant library, which NuGet does not serve: only
// the members that the project calls (the encoding helpers of the ProtX form crypt). It talks to no
// payment service, so no order gets paid through it.
namespace DefaultProtXAssistant.DefaultProtXAssistant
{
    using System;
    using System.Text;

    public static class DefaultProtXPaymentAssistant
    {
        /// <summary>
        /// One byte per character, so an XOR-encrypted crypt survives the round trip.
        /// </summary>
        private static readonly Encoding encoding = Encoding.GetEncoding("ISO-8859-1");

        public static string Base64Encode(string input)
        {
            return Convert.ToBase64String(encoding.GetBytes(input));
        }

        public static string Base64Decode(string input)
        {
            return encoding.GetString(Convert.FromBase64String(input));
        }

        /// <summary>
        /// Value of the token "name=value" in a reply of "&amp;"-separated tokens; null when the token
        /// is missing.
        /// </summary>
        public static string GetToken(string reply, string tokenName)
        {
            foreach (string pair in reply.Split('&'))
            {
                if (pair.StartsWith(tokenName + "="))
                {
                    return pair.Substring(tokenName.Length + 1);
                }
            }
            return null;
        }
    }
}
