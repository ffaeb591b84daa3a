// Stand-in for the PC bootloader program (MFiPCBootloader.exe) that the main program starts for
// its bootloader pass-through. It connects to the main program's two named pipes, writes one
// request on "BootloaderToDevice", reads the device's reply from "DeviceToBootloader", prints
// both and exits (0 on a reply, 1 on a timeout or a failed connection).
using System;
using System.IO.Pipes;
using System.Text;
using System.Threading;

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

                    // Read on a plain background thread: a thread-pool read (ReadAsync) left Mono's
                    // shutdown waiting on the pool now and then, so the program did not exit.
                    byte[] buffer = new byte[255];
                    int length = 0;
                    Thread read = new Thread(() => length = fromDevice.Read(buffer, 0, buffer.Length));
                    read.IsBackground = true;
                    read.Start();
                    if (!read.Join(ReplyTimeoutMs) || length <= 0)
                    {
                        Console.WriteLine("bootloader reply: none within " + ReplyTimeoutMs / 1000 + " s");
                        return 1;
                    }
                    Console.WriteLine("bootloader reply: " + Encoding.ASCII.GetString(buffer, 0, length));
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
