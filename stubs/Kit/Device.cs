// Stand-in for the EastRiver device kit (U8EastRiver): a simulator whose hardware is files in a folder
// (Stubs.Settings DeviceFolder). A terminal's white list of allowed cards (allowed.txt, lines cardno,empno).
using System.Collections.Generic;
using System.IO;
using U8EastRiver.Commshare;
using U8EastRiver.RfidSystem.CardClass;

namespace U8EastRiver.RfidSystem.DeviceClass
{
    public class Device
    {
        public string Deviceno;
        public string Devicemodel;
        public int Connecttype;
        public int Comport;
        public int Comspeed;
        public string Ipaddress;
        public int Ipport;

        /// <summary>
        /// 0 when the terminal answers, 1 when it does not
        /// </summary>
        public int OpenDevice()
        {
            return SimFiles.Terminal(Deviceno) == null ? 1 : 0;
        }

        public void CloseDevice()
        {
        }

        /// <summary>
        /// Adds the card to the white list (replacing the same card number)
        /// </summary>
        public bool SetAllowedCard(Card c)
        {
            if (c == null || SimFiles.Field(c.Cardno).Length == 0)
                return false;
            List<string> lines = AllowedWithout(c.Cardno);
            if (lines == null)
                return false;
            lines.Add(SimFiles.Field(c.Cardno) + "," + SimFiles.Field(c.EmpNo));
            SimFiles.WriteLines(AllowedFile(), lines);
            return true;
        }

        /// <summary>
        /// Removes the card from the white list; true when the terminal answers
        /// </summary>
        public bool DeleteAllowedCard(Card c)
        {
            List<string> lines = AllowedWithout(c == null ? "" : c.Cardno);
            if (lines == null)
                return false;
            SimFiles.WriteLines(AllowedFile(), lines);
            return true;
        }

        public bool DeleteAllAllowedCard()
        {
            if (SimFiles.Terminal(Deviceno) == null)
                return false;
            File.WriteAllText(AllowedFile(), "");
            return true;
        }

        private string AllowedFile()
        {
            return Path.Combine(SimFiles.Terminal(Deviceno), "allowed.txt");
        }

        /// <summary>
        /// The white list less the given card, or null when the terminal does not answer
        /// </summary>
        private List<string> AllowedWithout(string cardno)
        {
            if (SimFiles.Terminal(Deviceno) == null)
                return null;
            cardno = SimFiles.Field(cardno);
            return SimFiles.ReadLines(AllowedFile()).FindAll(line => line.Split(',')[0].Trim() != cardno);
        }
    }
}
