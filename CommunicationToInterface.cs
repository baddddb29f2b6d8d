/*
 * Sends commands to a server at localhost port 5550. Each public method builds its command bytes
 * and writes each byte as two lowercase hex digits. It then adds an XOR checksum from General and
 * a CRLF. SendMessage opens a new TCP connection for each command, sends the ASCII text and reads
 * one reply, and no state is kept between calls.
 */
using System;
using System.Text;
using System.Net.Sockets;

namespace Train
{
    public static class CommunicationToInterface
    {
        private const string host = "localhost";
        private const int port = 5550;

        /// <summary>
        /// Returns the reply text, or an empty string if the server closes without sending; none of
        /// the methods shown use the result.
        /// </summary>
        private static string SendMessage(string Message)
        {
            string Response = string.Empty;
            using (TcpClient client = new TcpClient(host, port))
            {
                Byte[] data = Encoding.ASCII.GetBytes(Message);
                NetworkStream stream = client.GetStream();
                // Send the message to the connected server.
                stream.Write(data, 0, data.Length);
                data = new Byte[256];
                // A single Read takes only what has arrived, up to 256 bytes, so a longer or split
                // reply comes back cut short.
                Int32 bytes = stream.Read(data, 0, data.Length);
                Response = Encoding.ASCII.GetString(data, 0, bytes);
                
                // Close everything.
                stream.Close();
                client.Close();
            }

            // A failure to connect, send or read throws to the caller, and the connection is
            // closed either way.
            return Response;
        }

        public static void AllOff()
        {
            //TCP Message
            string Message = "2180A1\r\n";
            SendMessage(Message);
        }

        public static void AllOn()
        {
            //TCP Message
            string Message = "2181A0\r\n";
            SendMessage(Message);
        }

        public static void Ligth(int Adress_Lenz, bool LigthOn)
        {
            string Message;
            int on = 0;
            int Adress_Com1;
            string Adress_Com1_Hex, Data1_Com1_Hex, XORByte;

            if (LigthOn)
                on = 1;

            // Addresses start at 1, so address 1 maps to group 0, slot 0.
            Adress_Lenz--;

            Adress_Com1 = Adress_Lenz / 4;
            Adress_Com1_Hex = General.DecToHex(Adress_Com1);

            int Data1 = Adress_Lenz % 4;
            // Example: with the light on, address 6 becomes 5, which is group 1, slot 1, so the
            // byte is 136 + 2 + 1 = 139 (8b); the checksum 82 ^ 1 ^ 139 = 216 then gives the
            // message 52018bd8.
            int Data1_Com1 = 136 + 2 * Data1 + on;

            Data1_Com1_Hex = General.DecToHex(Data1_Com1);

            XORByte = General.CalculateXORByte(new int[] { 82, Adress_Com1, Data1_Com1 });
            Message = "52" + Adress_Com1_Hex + Data1_Com1_Hex + XORByte + "\r\n";

             SendMessage(Message);
        }

        public static void TrainStop(int Adress)
        {
            //Variable initialization.
            string Message, XORByte;
            int Speed = 0;
            string Speed_Hex = General.DecToHex(Speed);
            string Adress_Hex = General.DecToHex(Adress);

            // 146 is 0x92, the prefix written into the message, so the XOR covers every byte sent,
            // in order.
            XORByte = General.CalculateXORByte(new int[] { 146, Speed, Adress });
            Message = "92" + Speed_Hex + Adress_Hex + XORByte + "\r\n";

            SendMessage(Message);
        }

        public static void TrainSpeed(int Adress, int Speed, bool Direction)
        {
            //Variable initialization.
            string Message, XORByte;
            int Speed_Calc = 0;
            string Speed_Calc_Hex = General.DecToHex(Speed_Calc);
            string Adress_Hex = General.DecToHex(Adress);

            //Calculate speed byte.
            //  ---------------------
            //  |S0|S1|S2|S3|D|L|1|0|
            //  ---------------------
            int[] Velocidad = { 0, 2, 18, 3, 19, 4, 20, 5, 21, 6, 22, 7, 23, 8, 24, 9, 25, 10, 26, 11, 27, 12, 28, 13, 29, 14, 30, 15, 31 };

            // Speed indexes the table directly, so it must be 0 to 28 or an
            // IndexOutOfRangeException is thrown. Reverse adds 128 to set the top bit: speed 3
            // maps to 3, or to 131 (83) in reverse.
            int Speed_LenzOCan = Velocidad[Speed];
            if (!Direction)
                Speed_LenzOCan += 128;
            string Speed_LenzOCan_Hex = General.DecToHex(Speed_LenzOCan);

            //Send Message.
            XORByte = General.CalculateXORByte(new int[] { 228, 18, Speed_Calc, Adress, Speed_LenzOCan });
            // 228 and 18 are the E4 and 12 prefix bytes, and Speed_Calc is always 0, sent as 00.
            Message = "E412" + Speed_Calc_Hex + Adress_Hex + Speed_LenzOCan_Hex + XORByte + "\r\n";
            SendMessage(Message);
        }

        public static void LigthOnTrain(int Adress, bool Status)
        {
            //Variable initialization.
            string Message, XORByte;

            int Estado = 0;
            string Estado_Hex = General.DecToHex(Estado);
            string Adress_Hex = General.DecToHex(Adress);
            int Prender;
            // Status changes only bit 0x10 of the last byte; 228 and 32 are the E4 and 20 prefix
            // bytes.
            if (Status)
                Prender = 0x10;
            else
                Prender = 0x00;

            string Prender_Hex = General.DecToHex(Prender);

            XORByte = General.CalculateXORByte(new int[] { 228, 32, Estado, Adress, Prender });
            Message = "E420" + Estado_Hex + Adress_Hex + Prender_Hex + XORByte + "\r\n";
            SendMessage(Message);
        }
    }
}
