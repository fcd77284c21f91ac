using System;

namespace WIN_PROJECT.Models.Base
{
    public class PELTETOConfig
    {
        public int Id { get; set; }
    }
}
