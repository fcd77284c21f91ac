using System;

namespace PELTETO.Helper.Rsp
{
    public class BrandnameModel
    {
        /// <summary>
        /// Matches the Brandname that SendMessageRequest must carry.
        /// </summary>
        public string Brandname { get; set; }
        /// <summary>
        /// Quảng cáo = 1
        /// CSKH = 2 
        /// </summary>
        public int Type { get; set; }
    }
}
