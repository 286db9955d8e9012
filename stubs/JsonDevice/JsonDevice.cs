// Stand-in for the JSON calibrator: listens on 127.0.0.1, reads bare JSON objects framed by
// their braces and answers each from its state: a CALL with a CallResponse, a GET with the stored
// fields of that key, a SET by storing its fields. Its factory state is JsonDeviceFactory.json
// beside it. Not the real device.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JsonDevice
{
    public class JsonDevice
    {
        /// <summary>Request fields that pick which record of a key is meant.</summary>
        private static readonly string[] Selectors = { "Port", "Interface" };
        private readonly JObject m_State;

        public JsonDevice(JObject factory)
        {
            m_State = factory;
        }

        public static int Main(string[] args)
        {
            string dir = Path.GetDirectoryName(typeof(JsonDevice).Assembly.Location);
            var device = new JsonDevice(JObject.Parse(File.ReadAllText(Path.Combine(dir, "JsonDeviceFactory.json"))));
            int port = 17001;
            if (args.Length > 0 && !int.TryParse(args[0], out port))
            {
                // a serial line: one end of a pseudo-terminal pair, one stream each way
                using (var input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                {
                    Console.WriteLine("JSON calibrator stand-in listening on " + args[0]);
                    try
                    {
                        device.Serve(input, output);
                    }
                    catch (IOException)
                    {
                        // the other end of the pair is gone
                    }
                }
                return 0;
            }

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("JSON calibrator stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try
                    {
                        device.Serve(client.GetStream(), client.GetStream());
                    }
                    catch (IOException)
                    {
                        // the peer went away
                    }
                }
            }
        }

        public void Serve(Stream input, Stream output)
        {
            string request;
            while ((request = ReadObject(input)) != null)
            {
                string reply = Answer(JObject.Parse(request)).ToString(Formatting.None);
                byte[] bytes = Encoding.ASCII.GetBytes(reply);
                output.Write(bytes, 0, bytes.Length);
                output.Flush();
            }
        }

        /// <summary>One JSON object, from its first brace to the brace that closes it; null at the end of the stream.</summary>
        private static string ReadObject(Stream stream)
        {
            var text = new StringBuilder();
            int depth = 0, b;
            while ((b = stream.ReadByte()) != -1)
            {
                if (b == '{')
                    depth++;
                if (depth > 0)
                    text.Append((char)b);
                if (b == '}' && --depth == 0)
                    return text.ToString();
            }
            return null;
        }

        public JObject Answer(JObject request)
        {
            lock (m_State)
            {
                if (request["CALL"] != null)
                    return Call((string)request["CALL"]);
                if (request["GET"] != null)
                    return Get((string)request["GET"], request);
                if (request["SET"] != null)
                    return Set((string)request["SET"], request);
                return new JObject { ["Error"] = 101 };
            }
        }

        private JObject Call(string name)
        {
            if (name == "LogOn" || name == "LogOff")
                m_State["IsLoggedOn"]["IsLoggedOn"] = name == "LogOn";
            return new JObject { ["CallResponse"] = name };
        }

        private static string Key(string name, JObject request)
        {
            return Selectors.Where(s => request[s] != null).Aggregate(name, (key, s) => key + "|" + s + "=" + request[s]);
        }

        private JObject Get(string name, JObject request)
        {
            if (name == "WorkOrderResult")
                return WorkOrderResult(request);
            var record = m_State[Key(name, request)] as JObject ?? m_State[name] as JObject;
            var reply = new JObject { ["GetResponse"] = name };
            if (record == null)
            {
                reply["Error"] = 107;
                return reply;
            }
            if (name == "LiveSensors" || name == "InternData")
                FollowSetTemperature(record);
            int sibPort = request["SibPort"] != null ? (int)request["SibPort"] : 0;
            foreach (string selector in Selectors.Where(sel => request[sel] != null))
                reply[selector] = request[selector].DeepClone();
            foreach (JProperty field in record.Properties())
            {
                // a read of one input-board port answers that port alone
                if (sibPort == 1 && field.Name.EndsWith("Port2", StringComparison.OrdinalIgnoreCase) ||
                    sibPort == 2 && field.Name.EndsWith("Port1", StringComparison.OrdinalIgnoreCase))
                    continue;
                reply[field.Name] = field.Value.DeepClone();
            }
            return reply;
        }

        /// <summary>The block has settled: each sensor reads a few hundredths around the set temperature.</summary>
        private void FollowSetTemperature(JObject readings)
        {
            double set = double.Parse((string)m_State["SetTemperature"]["SetTemperature"]["Value"], System.Globalization.CultureInfo.InvariantCulture);
            int i = 0;
            foreach (JObject sensor in readings.Properties().Select(p => p.Value).OfType<JObject>())
            {
                var input = sensor.GetValue("Input", StringComparison.OrdinalIgnoreCase) as JObject;
                JToken temperature = input == null ? null : input.GetValue("TemperatureValue", StringComparison.OrdinalIgnoreCase);
                if (temperature is JObject)
                {
                    temperature["Value"] = (set + 0.01 * (i++ - 2)).ToString("F3", System.Globalization.CultureInfo.InvariantCulture);
                    temperature["Unit"] = "CEL";
                }
            }
        }

        private JObject Set(string name, JObject request)
        {
            // in local mode the front panel has the calibrator: only the mode itself may be written
            if (name != "Mode" && (string)m_State["Mode"]["Mode"] == "Local")
                return new JObject { ["Error"] = 100 };
            if (name == "WorkOrder" || name == "DeleteWorkOrder" || name == "DeleteWorkOrderResult")
                return EditWorkOrders(name, request);
            string key = Key(name, request);
            var record = m_State[key] as JObject;
            if (record == null)
                m_State[key] = record = new JObject();
            foreach (JProperty field in request.Properties().Where(p => p.Name != "SET" && !Selectors.Contains(p.Name)))
            {
                // a field is the same field whatever the case of its name
                JProperty stored = record.Properties().FirstOrDefault(p => string.Equals(p.Name, field.Name, StringComparison.OrdinalIgnoreCase));
                if (stored != null)
                    stored.Value = field.Value.DeepClone();
                else
                    record[field.Name] = field.Value.DeepClone();
            }
            return new JObject { ["SetResponse"] = name };
        }

        /// <summary>The list of work orders: one is added, one deleted, or the results of one deleted.</summary>
        private JObject EditWorkOrders(string name, JObject request)
        {
            var orders = (JArray)m_State["ListWorkOrders"]["WorkOrders"];
            if (name == "WorkOrder")
            {
                JToken added = request["WorkOrder"];
                var steps = added["Procedure"] as JObject;
                orders.Add(new JObject
                {
                    ["WorkOrder_GUID"] = added["GUID"], ["TestType"] = added["TestType"], ["ID"] = added["ID"], ["ResultCounter"] = 0,
                    ["Steps"] = steps != null && steps["Steps"] is JArray ? ((JArray)steps["Steps"]).Count : 0
                });
                return new JObject { ["SetResponse"] = name };
            }
            JToken order = Order(request);
            if (order == null)
                return new JObject { ["Error"] = 101 };
            if (name == "DeleteWorkOrder")
                order.Remove();
            return new JObject { ["SetResponse"] = name };
        }

        /// <summary>The stored work order that the request names, or null.</summary>
        private JToken Order(JObject request)
        {
            string id = (string)(request["GUID"] ?? request["WorkOrder_GUID"]);
            return m_State["ListWorkOrders"]["WorkOrders"].FirstOrDefault(o => string.Equals((string)o["WorkOrder_GUID"], id, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The factory result record for the asked order, with that order's GUID, ID and test type.</summary>
        private JObject WorkOrderResult(JObject request)
        {
            JToken order = Order(request);
            if (order == null)
                return new JObject { ["Error"] = 101 };
            var result = (JObject)m_State["WorkOrderResult"]["WorkOrderResult"].DeepClone();
            foreach (string field in new[] { "WorkOrder_GUID", "ID", "TestType" })
                result[field] = order[field].DeepClone();
            return new JObject { ["GetResponse"] = "WorkOrderResult", ["WorkOrderResult"] = result };
        }
    }
}
