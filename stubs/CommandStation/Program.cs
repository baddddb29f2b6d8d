// Stand-in for the command-station interface device that CommunicationToInterface talks to on
// localhost port 5550. It drives no track: for each connection it reads the hex message, prints one
// line that names the command and checks the XOR byte, writes that line back and closes.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Train.Stubs
{
    public static class Program
    {
        public static void Main()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 5550);
            listener.Start();
            Console.WriteLine("Command station stand-in listening on 127.0.0.1:5550");
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    string message = new StreamReader(stream).ReadLine();
                    string line = message + ": " + Describe(Convert.FromHexString(message));
                    Console.WriteLine(line);
                    StreamWriter writer = new StreamWriter(stream);
                    writer.WriteLine(line);
                    writer.Flush();
                }
            }
        }

        /// <summary>
        /// Names the command in the message's header and says whether its last byte is the XOR of
        /// all the others.
        /// </summary>
        private static string Describe(byte[] bytes)
        {
            int xor = 0;
            for (int i = 0; i < bytes.Length - 1; i++)
                xor ^= bytes[i];
            string checksum = xor == bytes[bytes.Length - 1] ? "checksum ok" : "checksum wrong";

            string command;
            if (bytes[0] == 0x21 && bytes[1] == 0x80)
                command = "track power off";
            else if (bytes[0] == 0x21 && bytes[1] == 0x81)
                command = "track power on";
            else if (bytes[0] == 0x52)
                // Ligth sends group (address - 1) / 4, then 136 + 2 * ((address - 1) % 4) + output.
                command = "accessory address " + (bytes[1] * 4 + ((bytes[2] >> 1) & 3) + 1) + " output " + (bytes[2] & 1);
            else if (bytes[0] == 0x92)
                command = "locomotive " + Locomotive(bytes, 1) + " stop";
            else if (bytes[0] == 0xE4 && bytes[1] == 0x12)
                command = "locomotive " + Locomotive(bytes, 2) + " speed byte " + bytes[4].ToString("x2");
            else if (bytes[0] == 0xE4 && bytes[1] == 0x20)
                command = "locomotive " + Locomotive(bytes, 2) + " functions byte " + bytes[4].ToString("x2");
            else
                command = "unknown command";
            return command + ", " + checksum;
        }

        private static string Locomotive(byte[] bytes, int start)
        {
            return "address " + (bytes[start] * 256 + bytes[start + 1]);
        }
    }
}
