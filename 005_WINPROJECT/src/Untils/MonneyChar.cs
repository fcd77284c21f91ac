/*
 * Converts an amount into Vietnamese words ending in "đồng". There is one overload for decimal and
 * one for double, and both use the same algorithm. Each overload rounds the number to a
 * whole-number digit string and removes any minus sign. It then walks the digits from the right,
 * three at a time, prepending each group's words and its scale word to one growing string. A final
 * pass collapses doubled spaces, trims the text and capitalizes only the first letter. Neither
 * overload keeps state between calls.
 */
namespace WIN_PROJECT.Untils
{
    public class MonneyChar
    {
        /// <summary>
        /// Worked example: 1005 gives "Một nghìn không trăm lẻ năm đồng". The first pass reads the
        /// group 005, and the second pass reads the lone 1 and adds "nghìn".
        /// </summary>
        static public string ToString(decimal number)
        {
            // The "#" format rounds to a whole number and yields an empty string for zero; the len
            // == 0 branch below turns that into "không".
            string so = number.ToString("#");
            string[] mangso = { "không", "một", "hai", "ba", "bốn", "năm", "sáu", "bảy", "tám", "chín" };
            // Scale words are picked by pos, and index 0 is empty for the units group.
            string[] donvi = { "", "nghìn", "triệu", "tỷ" };
            int len, pos, digit, digit_tiep, digit_truoc;
            // Starts as one space so that the first prepended scale word is still separated from
            // the "đồng" added at the end.
            string bangchu = " ";
            bool isAm = false;
            decimal num;
            num = 0;

            // If parsing fails, num stays 0, and the digit string is used as it is, with no
            // negative handling.
            try
            {
                num = System.Convert.ToDecimal(so.ToString());
            }
            catch { }

            // For a negative amount the digit string is rebuilt from the absolute value, so the
            // minus sign never reaches the digit parsing; the sign comes back as "Âm" at the end.
            if (num < 0)
            {
                num = -num;
                so = num.ToString();
                isAm = true;
            }
            len = so.Length;// tinh do dai con so
            if (len == 0)
                bangchu = mangso[0] + bangchu;
            else
            {
                pos = 0;
                // Each pass reads up to three digits of one group: units, tens and hundreds. A
                // value of -1 marks a position to the left of the first digit.
                while (len > 0)
                {
                    digit = System.Convert.ToInt32(so.Substring(len - 1, 1));//lay chu so ben phai cung
                    if (--len > 0)
                        digit_tiep = System.Convert.ToInt32(so.Substring(len - 1, 1));
                    else
                        digit_tiep = -1;

                    if (--len > 0)
                        digit_truoc = System.Convert.ToInt32(so.Substring(len - 1, 1));
                    else
                        digit_truoc = -1;
                    // This third decrement moves len onto the next group; len can go negative,
                    // which ends the loop.
                    len--;

                    // An all-zero group gets no scale word, except at pos 3, where "tỷ" is always
                    // written. For example, 1000000000000 has 000 in the tỷ group and still reads
                    // "một nghìn tỷ".
                    if ((digit > 0) || (digit_tiep > 0) || (digit_truoc > 0) || (pos == 3))//nếu hang lon nhất là 0 thi ko cần thêm đơn vị mũ
                        bangchu = donvi[pos] + bangchu;

                    // After "tỷ", pos wraps back to 1, so higher groups reuse nghìn, triệu and tỷ,
                    // which gives the "nghìn tỷ" in the example above.
                    if (++pos > 3) pos = 1;

                    // A units 1 reads "một" when the tens digit is 0, 1 or absent. After a tens
                    // digit of 2 or more it reads "mốt", as in 21, "hai mươi mốt".
                    if ((digit == 1) && (digit_tiep <= 1))
                        bangchu = "một " + bangchu;
                    else if ((digit == 1) && (digit_tiep > 1))
                        bangchu = "mốt " + bangchu;
                    else
                    {
                        // A units 5 after a nonzero tens digit reads "lăm", as in 15, "mười lăm".
                        // A zero units digit adds no word.
                        if ((digit == 5) && (digit_tiep > 0))
                            bangchu = "lăm " + bangchu;
                        else if (digit > 0)
                            bangchu = mangso[digit] + " " + bangchu;
                    }

                    // If there is no tens digit, this was the leftmost group, so nothing more is
                    // prepended.
                    if (digit_tiep < 0) break;

                    // A zero tens digit after a nonzero units digit adds "lẻ", as in 105, "một
                    // trăm lẻ năm".
                    if ((digit_tiep == 0) && (digit > 0)) bangchu = "lẻ " + bangchu;
                    // A tens digit of 1 reads "mười"; tens digits from 2 to 9 read the digit word
                    // followed by "mươi".
                    if (digit_tiep == 1) bangchu = "mười " + bangchu;
                    if (digit_tiep > 1) bangchu = mangso[digit_tiep] + " mươi " + bangchu;

                    // A missing hundreds digit means a leading group of two digits, so the loop
                    // ends here.
                    if (digit_truoc < 0) break;

                    // The hundreds word is spoken when any digit in the group is nonzero. An inner
                    // group such as 005 therefore reads "không trăm lẻ năm", while 000 adds
                    // nothing.
                    if ((digit_truoc > 0) || (digit_tiep > 0) || (digit > 0))
                        bangchu = mangso[digit_truoc] + " trăm " + bangchu;
                    // Adds the space that separates this group's words from the next group
                    // prepended before them.
                    bangchu = " " + bangchu;
                }
            }
            if (isAm) bangchu = "Âm " + bangchu;
            bangchu += "đồng";
            // One Replace pass joins the doubled spaces left by empty scale words and group
            // separators. Trace for 15: "mười lăm  đồng" becomes "mười lăm đồng".
            bangchu = bangchu.Replace("  ", " ");
            bangchu = bangchu.Trim();
            // Uppercases the first character and lowercases the rest, so a leading "Âm" or digit
            // word carries the capital.
            return (char.ToUpper(bangchu[0]) + bangchu.Substring(1).ToLower());
        }
        /// <summary>
        /// Runs the same steps as the decimal overload, with num held as a double.
        /// </summary>
        static public string ToString(double number)
        {
            string so = number.ToString("#");
            string[] mangso = { "không", "một", "hai", "ba", "bốn", "năm", "sáu", "bảy", "tám", "chín" };
            string[] donvi = { "", "nghìn", "triệu", "tỷ" };
            int len, pos, digit, digit_tiep, digit_truoc;
            string bangchu = " ";
            bool isAm = false;
            double num = 0;

            try
            {
                num = System.Convert.ToDouble(so.ToString());
            }
            catch { }

            if (num < 0)
            {
                num = -num;
                so = num.ToString();
                isAm = true;
            }
            len = so.Length;// tinh do dai con so
            if (len == 0)
                bangchu = mangso[0] + bangchu;
            else
            {
                pos = 0;
                while (len > 0)
                {
                    digit = System.Convert.ToInt32(so.Substring(len - 1, 1));//lay chu so ben phai cung
                    if (--len > 0)
                        digit_tiep = System.Convert.ToInt32(so.Substring(len - 1, 1));
                    else
                        digit_tiep = -1;

                    if (--len > 0)
                        digit_truoc = System.Convert.ToInt32(so.Substring(len - 1, 1));
                    else
                        digit_truoc = -1;
                    len--;

                    if ((digit > 0) || (digit_tiep > 0) || (digit_truoc > 0) || (pos == 3))//nếu hang lon nhất là 0 thi ko cần thêm đơn vị mũ
                        bangchu = donvi[pos] + bangchu;

                    if (++pos > 3) pos = 1;

                    if ((digit == 1) && (digit_tiep <= 1))
                        bangchu = "một " + bangchu;
                    else if ((digit == 1) && (digit_tiep > 1))
                        bangchu = "mốt " + bangchu;
                    else
                    {
                        if ((digit == 5) && (digit_tiep > 0))
                            bangchu = "lăm " + bangchu;
                        else if (digit > 0)
                            bangchu = mangso[digit] + " " + bangchu;
                    }

                    if (digit_tiep < 0) break;

                    if ((digit_tiep == 0) && (digit > 0)) bangchu = "lẻ " + bangchu;
                    if (digit_tiep == 1) bangchu = "mười " + bangchu;
                    if (digit_tiep > 1) bangchu = mangso[digit_tiep] + " mươi " + bangchu;

                    if (digit_truoc < 0) break;

                    if ((digit_truoc > 0) || (digit_tiep > 0) || (digit > 0))
                        bangchu = mangso[digit_truoc] + " trăm " + bangchu;
                    bangchu = " " + bangchu;
                }
            }
            if (isAm) bangchu = "Âm " + bangchu;
            bangchu += "đồng";
            bangchu = bangchu.Replace("  ", " ");
            bangchu = bangchu.Trim();
            return (char.ToUpper(bangchu[0]) + bangchu.Substring(1).ToLower());
        }
    }
}
