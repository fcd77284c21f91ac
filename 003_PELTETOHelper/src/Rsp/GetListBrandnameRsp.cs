/*
 * Brandname list reply from Services.GetListBrandname, with each entry a BrandnameModel.
 */
using System.Collections.Generic;

namespace PELTETO.Helper.Rsp
{
    public class GetListBrandnameRsp
    {
        public CodeResultRsp CodeResponse { get; set; }
        public List<BrandnameModel> ListBrandName { get; set; }
    }
}
