using System.IO.Pipes;
using System.Threading;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// One named pipe that an outside program connects to. ReceivedPipe is raised on the
    /// listening thread with the bytes the client writes; SendMessage writes to the client.
    /// </summary>
    class NamedPipeServer
    {
        public delegate void MyEventHandler(byte[] data, int length);
        public event MyEventHandler ReceivedPipe;
        public NamedPipeServerStream client_stream;
        private string pipe_name;
        private Thread listen_thread;

        public NamedPipeServer(string pipe_name)
        {
            this.pipe_name = pipe_name;
        }

        /// <summary>
        /// Starts listening once; later calls leave the running listener as it is.
        /// </summary>
        public void Start()
        {
            if (listen_thread != null)
                return;
            listen_thread = new Thread(Listen);
            listen_thread.IsBackground = true;
            listen_thread.Start();
        }

        private void Listen()
        {
            byte[] buffer = new byte[255];
            while (true)
            {
                // One client at a time; when it goes, the pipe waits for the next one.
                client_stream = new NamedPipeServerStream(pipe_name, PipeDirection.InOut, 1);
                client_stream.WaitForConnection();
                int length;
                while ((length = client_stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    if (ReceivedPipe != null)
                        ReceivedPipe((byte[])buffer.Clone(), length);
                }
                client_stream.Dispose();
            }
        }

        public void SendMessage(byte[] data, int length, NamedPipeServerStream client)
        {
            client.Write(data, 0, length);
            client.Flush();
        }
    }
}
