// Stand-in for the EastRiver device kit (U8EastRiver): a simulator whose hardware is files in a folder
// (Stubs.Settings DeviceFolder). A card as the card reader/issuer reads and writes it.
namespace U8EastRiver.RfidSystem.CardClass
{
    public class Card
    {
        public string Cardno;
        public string Overpwd;
        public string Name;
        public string EmpNo;

        /// <summary>
        /// True when the text is a valid card number: all digits, 1 to 10 long, fitting an unsigned 32-bit number
        /// </summary>
        public static bool CheckCardNO(string cardno)
        {
            if (cardno == null || cardno.Length < 1 || cardno.Length > 10)
                return false;
            foreach (char c in cardno)
            {
                if (c < '0' || c > '9')
                    return false;
            }
            uint n;
            return uint.TryParse(cardno, out n);
        }
    }
}
