using System;

namespace WIN_PROJECT.Models.Base
{
    public class ChucNang
    {
        public int Id { get; set; }
    }
}
