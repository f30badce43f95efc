/*
 * Supports tests that run Windows Forms controls with no user present. PumpUntil and WhenOpen let
 * queued work run inside a message loop, Call and Type invoke non-public handlers through
 * reflection, and Windows reads the live-window table. FakeProxy listens on a free loopback port
 * and makes itself the process-wide default web proxy. It serves one connection at a time on a
 * background thread and records each raw request. The proxy, the open forms and the window table
 * are shared by the whole process, so test parallelization is turned off.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NHGPrice.Tests
{
    /// <summary>
    /// Helpers shared by the tests: pumping the message loop, calling a control's own protected
    /// handlers, and a one-line HTTP proxy on 127.0.0.1 that records what it was asked.
    /// </summary>
    static class UI
    {
        /// <summary>Pumps events until the condition holds or the time runs out.</summary>
        public static bool PumpUntil(Func<bool> condition, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The condition is checked before any pumping, so one that already holds returns at
            // once; Pump passes one that never holds, so it always waits the full time.
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static void Pump(int milliseconds)
        {
            PumpUntil(() => false, milliseconds);
        }

        /// <summary>Calls a protected member such as OnKeyPress as the control's own events would.</summary>
        public static void Call(object target, string method, params object[] args)
        {
            // The overload is chosen by the runtime types of the arguments, so every argument must
            // be non-null.
            Type[] types = Array.ConvertAll(args, a => a.GetType());
            MethodInfo mi = null;
            // Walking up the base types also finds members that are private to a base class, which
            // GetMethod on the derived type does not return. The most derived match wins.
            for (Type t = target.GetType(); mi == null && t != null; t = t.BaseType)
                mi = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, types, null);
            mi.Invoke(target, args);
        }

        /// <summary>Types one character; returns true when the control let it through.</summary>
        public static bool Type(Control control, char c)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(c);
            Call(control, "OnKeyPress", e);
            return !e.Handled;
        }

        /// <summary>How many windows Mono's Windows Forms holds (its Hwnd table) and has not destroyed.</summary>
        public static int Windows()
        {
            Type hwnd = typeof(Control).Assembly.GetType("System.Windows.Forms.Hwnd");
            FieldInfo zombie = hwnd.GetField("zombie", BindingFlags.Instance | BindingFlags.NonPublic);
            System.Collections.Hashtable windows = (System.Collections.Hashtable)hwnd.GetField("windows", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            int live = 0;
            // Entries flagged zombie are destroyed but not yet removed from the table, so only the
            // others are counted.
            foreach (object w in windows.Values)
                if (!(bool)zombie.GetValue(w))
                    live++;
            return live;
        }

        /// <summary>Runs the action on the first open form of type T once it shows.</summary>
        public static IDisposable WhenOpen<T>(Action<T> action) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            // The timer ticks on the UI thread and only while some message loop runs, such as the
            // one inside ShowDialog. It stops before the action, so the action runs only once even
            // if it blocks.
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible)
                    {
                        timer.Stop();
                        action((T)f);
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }
    }

    /// <summary>
    /// Answers every request with the body that Answer returns for it and keeps the requests.
    /// </summary>
    class FakeProxy : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which is read back from LocalEndpoint after
        /// Start.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly List<string> Requests = new List<string>();
        public Func<string, string> Answer;
        public string ContentType = "text/plain; charset=utf-8";

        public FakeProxy(Func<string, string> answer)
        {
            Answer = answer;
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            // From here on, every WebRequest without a proxy of its own goes through this listener
            // and sends the absolute URI in its request line.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port);
        }

        public string[] Snapshot()
        {
            lock (Requests)
                return Requests.ToArray();
        }

        private void Serve()
        {
            // Dispose stops the listener, which makes AcceptTcpClient throw, and the catches below
            // end the thread quietly.
            try
            {
                while (true)
                {
                    using (TcpClient client = _listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        string request = ReadRequest(stream);
                        // The server thread fills Requests while Snapshot reads it from the test
                        // thread, so both sides lock it.
                        lock (Requests)
                            Requests.Add(request);
                        byte[] body = Encoding.UTF8.GetBytes(Answer(request));
                        // Answer and ContentType are read for each request, so a change made
                        // before a call applies to that call. Connection: close matches disposing
                        // the client after one reply.
                        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: " + ContentType + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                        stream.Write(head, 0, head.Length);
                        stream.Write(body, 0, body.Length);
                    }
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private static string ReadRequest(NetworkStream stream)
        {
            List<byte> data = new List<byte>();
            int length = -1;
            int headEnd = -1;
            // Reads byte by byte until the blank line that ends the head, then exactly
            // Content-Length more bytes; with a 120-byte head and Content-Length: 30 it stops at
            // 150 bytes. A closed connection ends the read with whatever has arrived.
            while (headEnd < 0 || data.Count < headEnd + length)
            {
                int b = stream.ReadByte();
                if (b < 0)
                    break;
                data.Add((byte)b);
                if (headEnd < 0 && data.Count >= 4 && data[data.Count - 1] == '\n' && data[data.Count - 2] == '\r' && data[data.Count - 3] == '\n' && data[data.Count - 4] == '\r')
                {
                    headEnd = data.Count;
                    string head = Encoding.ASCII.GetString(data.ToArray());
                    int i = head.IndexOf("Content-Length:", StringComparison.OrdinalIgnoreCase);
                    // i + 15 skips the 15 characters of "Content-Length:"; a request without that
                    // header counts as having no body, so reading stops at the end of the head.
                    length = i < 0 ? 0 : int.Parse(head.Substring(i + 15, head.IndexOf('\r', i) - i - 15).Trim());
                }
            }
            return Encoding.UTF8.GetString(data.ToArray());
        }

        public void Dispose()
        {
            _listener.Stop();
            // Clearing the shared default proxy keeps later requests from going to the stopped
            // listener.
            WebRequest.DefaultWebProxy = null;
        }
    }
}
