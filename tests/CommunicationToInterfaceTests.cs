/*
 * Checks the text each CommunicationToInterface command writes to the socket. Sent opens a
 * listener on the port the commands connect to, accepts one connection on a pool thread while the
 * command runs on the test thread, and returns what the first read received. Expected strings
 * include the trailing CR LF.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Train;
using Xunit;

namespace Train.Tests
{
    /// <summary>
    /// Every test that uses port 5550 stands in this one class, so xunit runs them one after another.
    /// </summary>
    public class CommunicationToInterfaceTests
    {
        /// <summary>
        /// Listens on localhost port 5550, runs the command and returns the text it sent.
        /// </summary>
        private static string Sent(Action command)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 5550);
            listener.Start();
            try
            {
                // Accepting runs on another thread because command() blocks this one until it has
                // connected and written.
                Task<string> received = Task.Run(() =>
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        byte[] buffer = new byte[256];
                        // Only the first read is returned; 256 bytes leaves room for the longest
                        // message tested.
                        int count = client.GetStream().Read(buffer, 0, buffer.Length);
                        return Encoding.ASCII.GetString(buffer, 0, count);
                    }
                });
                command();
                return received.Result;
            }
            finally
            {
                // Stopping in finally frees the port even when the command throws, so the next
                // test can listen on it again.
                listener.Stop();
            }
        }

        [Fact]
        public void LigthSendsAccessoryCommand()
        {
            Assert.Equal("52018bd8\r\n", Sent(() => CommunicationToInterface.Ligth(6, true)));
        }

        [Fact]
        public void AllOffAndAllOnSendTrackPower()
        {
            Assert.Equal("2180A1\r\n", Sent(CommunicationToInterface.AllOff));
            Assert.Equal("2181A0\r\n", Sent(CommunicationToInterface.AllOn));
        }

        [Fact]
        public void TrainStopSendsEmergencyStop()
        {
            Assert.Equal("92000391\r\n", Sent(() => CommunicationToInterface.TrainStop(3)));
        }

        [Fact]
        public void TrainSpeedSendsSpeedAndDirection()
        {
            Assert.Equal("E41200038277\r\n", Sent(() => CommunicationToInterface.TrainSpeed(3, 1, false)));
        }

        [Fact]
        public void LigthOnTrainSendsFunctionGroup()
        {
            Assert.Equal("E420000310d7\r\n", Sent(() => CommunicationToInterface.LigthOnTrain(3, true)));
        }

        [Fact]
        public void SpeedTableEndsAndDirectionBit()
        {
            Assert.Equal("E412000300f5\r\n", Sent(() => CommunicationToInterface.TrainSpeed(3, 0, true)));
            Assert.Equal("E41200031fea\r\n", Sent(() => CommunicationToInterface.TrainSpeed(3, 28, true)));
            // A speed of 29 fails with IndexOutOfRangeException rather than SocketException, so it
            // fails before any connection is tried, and no listener is needed.
            Assert.Throws<IndexOutOfRangeException>(() => CommunicationToInterface.TrainSpeed(3, 29, true));
        }

        [Fact]
        public void CommandWithNoListenerThrows()
        {
            // With nothing listening the connection is refused, and the SocketException reaches
            // the caller; this is the exception the App handler shows to the user.
            Assert.Throws<SocketException>(() => CommunicationToInterface.AllOff());
        }
    }
}
