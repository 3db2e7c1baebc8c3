/*
 * Maps VAT labels to numeric rate codes and computes the tax contained in an amount for a given
 * code.
 */
namespace Checker.Model
{
    public static class Tax
    {
        public static Dictionary<string, uint> dictionary = new()
        {
            { "НДС 10%", 2},
            { "НДС 20%", 7 },

            { "НДС 20/120", 8 },

            { "НДС 10/110", 4 },

            { "НДС 7%", 10 },

            { "НДС 5%", 9 },
            { "НДС 0%", 5 },
            { "Без НДС", 6 },

        };
        /// <summary>
        /// Extracts the tax already included in a gross amount, so 110 under code 2 gives 10 and
        /// 120 under code 7 gives 20; codes 5 and 6, and any code not listed, such as 11 or 12 from
        /// VatService, yield 0.
        /// </summary>
        public static double GetTax(uint nds, double money)
        {
            switch (nds)
            {
                case 2:
                    return money * 10 / 110;
                case 7:
                    return money * 20 / 120;
                case 5:
                    return 0;
                case 8:
                    return money * 20 / 120;
                case 4:
                    return money * 10 / 110;
                case 6:
                    return 0;
                case 9:
                    return money * 5 / 105;
                case 10:
                    return money * 7 / 107;
                default:
                    return 0;
            }
        }
    }
}
