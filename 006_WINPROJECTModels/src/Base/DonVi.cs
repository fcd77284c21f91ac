/*
 * Holds only an int Id; there are no other members.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class DonVi
    {
        public int Id { get; set; }
    }
}
