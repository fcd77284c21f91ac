/*
 * Holds only an int Id; there are no other members.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class CoGiayInBill
    {
        public int Id { get; set; }
    }
}
