// Stand-in for the PC bootloader program (MFiPCBootloader.exe) that the main program starts for
// its bootloader pass-through. It connects to the main program's two named pipes, writes one
// request on "BootloaderToDevice", reads the device's reply from "DeviceToBootloader", prints
// both and exits (0 on a reply, 1 on a timeout or a failed connection).
using System;
using System.IO.Pipes;
using System.Text;
using System.Threading.Tasks;

namespace BootloaderStandIn
{
    static class Program
    {
        const string RequestPipe = "BootloaderToDevice";
        const string ReplyPipe = "DeviceToBootloader";
        const int ConnectTimeoutMs = 10000;
        const int ReplyTimeoutMs = 15000;

        static int Main(string[] args)
        {
            // Plain ASCII that does not start with '/', so the device treats it as bootloader
            // traffic and echoes it.
            string request = args.Length > 0 ? string.Join(" ", args) : "BOOT HELLO 01";
            try
            {
                using (var toDevice = new NamedPipeClientStream(".", RequestPipe, PipeDirection.InOut))
                using (var fromDevice = new NamedPipeClientStream(".", ReplyPipe, PipeDirection.InOut))
                {
                    toDevice.Connect(ConnectTimeoutMs);
                    fromDevice.Connect(ConnectTimeoutMs);

                    byte[] data = Encoding.ASCII.GetBytes(request);
                    toDevice.Write(data, 0, data.Length);
                    toDevice.Flush();
                    Console.WriteLine("bootloader request: " + request);

                    byte[] buffer = new byte[255];
                    Task<int> read = fromDevice.ReadAsync(buffer, 0, buffer.Length);
                    if (!read.Wait(ReplyTimeoutMs) || read.Result <= 0)
                    {
                        Console.WriteLine("bootloader reply: none within " + ReplyTimeoutMs / 1000 + " s");
                        return 1;
                    }
                    Console.WriteLine("bootloader reply: " + Encoding.ASCII.GetString(buffer, 0, read.Result));
                    return 0;
                }
            }
            catch (TimeoutException)
            {
                Console.WriteLine("bootloader: could not connect to the pipes within " + ConnectTimeoutMs / 1000 + " s");
                return 1;
            }
            catch (Exception e)
            {
                Console.WriteLine("bootloader: " + e.Message);
                return 1;
            }
        }
    }
}
