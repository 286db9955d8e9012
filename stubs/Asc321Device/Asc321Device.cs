// Stand-in for the ASC321 calibrator: answers the work-order telegrams on one end of a
// pseudo-terminal pair (socat makes the pair; the plug-in opens the other end). It keeps the
// work orders in its slots. Not the real device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Asc321Device
{
    public class Asc321Device
    {
        private const int SlotCount = 10;
        private readonly Dictionary<int, string[]> m_Slots = new Dictionary<int, string[]>();
        private readonly Dictionary<int, DateTime> m_Loaded = new Dictionary<int, DateTime>();
        public string Mode = "LOCAL";

        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Asc321Device.exe <pty path>");
                return 2;
            }
            // one stream each way: a buffered stream that reads and writes drops what it read ahead
            using (var input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            {
                Console.WriteLine("ASC321 stand-in listening on " + args[0]);
                try
                {
                    new Asc321Device().Serve(input, output);
                }
                catch (IOException)
                {
                    // the other end of the pair is gone
                }
            }
            return 0;
        }

        public void Serve(Stream input, Stream output)
        {
            var line = new StringBuilder();
            int b;
            while ((b = input.ReadByte()) != -1)
            {
                if (b == 0x11 || b == 0x13 || b == '\n')
                    continue;
                if (b != '\r')
                {
                    line.Append((char)b);
                    continue;
                }
                string reply = Answer(line.ToString());
                line.Clear();
                if (reply != null)
                {
                    byte[] bytes = Encoding.ASCII.GetBytes(reply);
                    output.Write(bytes, 0, bytes.Length);
                    output.Flush();
                }
            }
        }

        /// <summary>The reply to one telegram (without its CR), or null where the device gives none.</summary>
        public string Answer(string telegram)
        {
            string body = telegram;
            int trailer = telegram.LastIndexOf('[');
            if (trailer >= 0)
            {
                body = telegram.Substring(0, trailer);
                if (Checksum(body) != telegram.Substring(trailer))
                    return "<Error 3>\r";
            }
            string[] words = body.Split(' ');
            switch (words[0])
            {
                case "LOCKOUT":
                case "REMOTE":
                case "LOCAL":
                    Mode = words[0];
                    return null;
                case "WO_LIST?":
                    if (m_Slots.Count == 0)
                        return "<No Work Orders available>\r";
                    return string.Concat(m_Slots.OrderBy(s => s.Key).Select(s => s.Key + " 1 " + s.Value[1] + "\r")) + "<Complete>\r";
                case "WO_ERASE_ALL":
                    m_Slots.Clear();
                    return "<Complete>\r";
                case "WO_ERASE":
                    string ident = body.Substring("WO_ERASE ".Length);
                    int slot = m_Slots.Where(s => s.Value[1] == ident).Select(s => s.Key).FirstOrDefault();
                    if (slot == 0)
                        return "<Error 11>\r";
                    m_Slots.Remove(slot);
                    return "<Complete>\r";
                case "WO_FREE?":
                    int free = Enumerable.Range(1, SlotCount).FirstOrDefault(s => !m_Slots.ContainsKey(s));
                    return (SlotCount - m_Slots.Count) + " " + free + "\r";
                case "WO_DNLD":
                    return Download(words, body);
                case "WO_UPLD":
                    return Upload(words);
                default:
                    return "<Error 1>\r";
            }
        }

        private string Download(string[] words, string body)
        {
            int seq, slot;
            if (words.Length < 3 || !int.TryParse(words[1], out seq) || !int.TryParse(words[2], out slot) || seq < 1 || seq > 81 || slot < 1 || slot > SlotCount)
                return "<Error 2>\r";
            string[] fields;
            if (!m_Slots.TryGetValue(slot, out fields) || seq == 1)
            {
                m_Slots[slot] = fields = Enumerable.Repeat("", 82).ToArray();
                m_Loaded[slot] = DateTime.Now;
            }
            int start = words[0].Length + words[1].Length + words[2].Length + 3;
            fields[seq] = start <= body.Length ? body.Substring(start) : "";
            return "<Complete>\r";
        }

        private string Upload(string[] words)
        {
            int seq, slot;
            string[] fields;
            if (words.Length != 3 || !int.TryParse(words[1], out seq) || !int.TryParse(words[2], out slot) || !m_Slots.TryGetValue(slot, out fields))
                return "<Error 12>\r";
            string data = seq <= 81 ? fields[seq] : Result(fields, slot, seq);
            if (data == null)
                return "<Error 2>\r";
            string reply = data + "[" + (data.Length + 9).ToString("00") + seq.ToString("000");
            return reply + (Encoding.ASCII.GetBytes(reply).Sum(c => c) % 1000).ToString("000") + "\r";
        }

        /// <summary>The result fields 150-247 of a calibration run over the order's steps.</summary>
        private string Result(string[] fields, int slot, int seq)
        {
            string time = m_Loaded[slot].ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            switch (seq)
            {
                case 192: return "PASS";
                case 193: return "NONE";
                case 194: return "0";
                case 195: return "NONE";
                case 196: return "3";
                case 197: return "3";
                case 240: case 242: return time;
                case 241: case 243: return time;
                case 244: return "NONE";
                case 245: return "INTERNAL";
                case 246: return "ASC-0815";
                case 247: return "PASS";
            }
            bool asFound = seq < 198;
            int block = asFound ? seq - 150 : seq - 198;
            bool read = block >= 21;
            double percent;
            if (block % 21 >= Number(fields[33]) || !double.TryParse(fields[34 + block % 21], NumberStyles.Float, CultureInfo.InvariantCulture, out percent))
                return "NONE";
            if (!read)
                return Scale(fields[25], fields[26], percent).ToString("F3", CultureInfo.InvariantCulture);
            // as found the device under test reads 0.1 % of span high, as left it is adjusted
            double value = Scale(fields[27], fields[28], asFound ? percent + 0.1 : percent);
            return value.ToString("F3", CultureInfo.InvariantCulture) + " " + (fields[19] == "" ? "mA" : fields[19]);
        }

        private static double Number(string field)
        {
            double value;
            return double.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private static double Scale(string low, string high, double percent)
        {
            return Number(low) + (Number(high) - Number(low)) * percent / 100.0;
        }

        /// <summary>"[NNCCC": total length with the trailer, then the byte sum modulo 1000.</summary>
        private static string Checksum(string body)
        {
            string trailer = "[" + (body.Length + 6);
            return trailer + (Encoding.ASCII.GetBytes(body + trailer).Sum(c => c) % 1000).ToString("000");
        }
    }
}
