/*
 * Runs a minimal SMTP server for tests. The constructor starts a loopback listener on a port the
 * OS picks and launches an accept loop, which hands each connection to its own Serve task. Serve
 * answers a line-based dialogue with success codes and fills a Mail record. The record joins the
 * shared list when a DATA block ends. Tests read Port to point a sender at the server and Mails to
 * see what arrived. The list is locked because Serve tasks add to it concurrently, and Dispose
 * stops the listener, which ends the accept loop.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Program.Tests.Report008
{
    /// <summary>
    /// A small SMTP server on 127.0.0.1 (a free port) for the e-mail tests: it offers AUTH LOGIN,
    /// takes every message and keeps what it was told: the login, MAIL FROM, the RCPT TO addresses
    /// and the DATA text.
    /// </summary>
    internal sealed class SmtpListener : IDisposable
    {
        /// <summary>
        /// One received message: User and Password come from AUTH LOGIN and carry over to later
        /// messages on the same connection, while the other fields belong to one message only.
        /// </summary>
        internal sealed class Mail
        {
            public string User;
            public string Password;
            public string From;
            public List<string> Recipients = new List<string>();
            public string Data;
        }

        /// <summary>
        /// Port 0 lets the OS choose a free port; Port reads the one it picked once Start has run.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<Mail> _mails = new List<Mail>();

        public SmtpListener()
        {
            _listener.Start();
            Task.Run(Accept);
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public List<Mail> Mails
        {
            get
            {
                lock (_mails)
                {
                    // Returns a copy taken under the lock, so callers can enumerate it while Serve
                    // tasks keep adding.
                    return _mails.ToList();
                }
            }
        }

        private async Task Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    // Stopping the listener makes the pending accept throw, and that is how this
                    // loop ends.
                    return;
                }
                // Not awaited, so a slow or idle client never holds up the next accept.
                _ = Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                var reader = new StreamReader(stream, Encoding.ASCII);
                var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                // Credentials arrive base64 encoded; surrounding whitespace is trimmed before
                // decoding.
                Func<string, string> decode = text => Encoding.UTF8.GetString(Convert.FromBase64String(text.Trim()));
                // Takes everything after the first colon and strips spaces and angle brackets, so
                // "RCPT TO: <x>" yields "x".
                Func<string, string> address = text => text.Substring(text.IndexOf(':') + 1).Trim().Trim('<', '>');
                var mail = new Mail();
                writer.WriteLine("220 localhost");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Only the command match uses the upper-cased copy; the original line is kept
                    // for the base64 and address parts, whose case matters.
                    string command = line.ToUpperInvariant();
                    if (command.StartsWith("EHLO"))
                    {
                        writer.WriteLine("250-localhost");
                        writer.WriteLine("250 AUTH LOGIN");
                    }
                    else if (command.StartsWith("AUTH LOGIN"))
                    {
                        // With an initial response ("AUTH LOGIN <base64>") the user name is the
                        // third word and its prompt is skipped; the password is prompted for in
                        // both cases.
                        string[] parts = line.Split(' ');
                        if (parts.Length > 2)
                        {
                            mail.User = decode(parts[2]);
                        }
                        else
                        {
                            writer.WriteLine("334 VXNlcm5hbWU6");
                            mail.User = decode(reader.ReadLine());
                        }
                        writer.WriteLine("334 UGFzc3dvcmQ6");
                        mail.Password = decode(reader.ReadLine());
                        writer.WriteLine("235 OK");
                    }
                    else if (command.StartsWith("MAIL FROM:"))
                    {
                        mail.From = address(line);
                        writer.WriteLine("250 OK");
                    }
                    else if (command.StartsWith("RCPT TO:"))
                    {
                        mail.Recipients.Add(address(line));
                        writer.WriteLine("250 OK");
                    }
                    else if (command == "DATA")
                    {
                        writer.WriteLine("354 Go on");
                        var data = new StringBuilder();
                        // Collects lines until a lone dot or end of stream, adding CRLF after
                        // each; the dot itself is not stored, and if the client drops mid-block
                        // the partial text is still stored.
                        while ((line = reader.ReadLine()) != null && line != ".")
                        {
                            data.Append(line).Append("\r\n");
                        }
                        mail.Data = data.ToString();
                        lock (_mails)
                        {
                            _mails.Add(mail);
                        }
                        // Starts a fresh record for the next message but keeps the login, which
                        // the client does not send again on this connection.
                        mail = new Mail { User = mail.User, Password = mail.Password };
                        writer.WriteLine("250 OK");
                    }
                    else if (command == "QUIT")
                    {
                        writer.WriteLine("221 Bye");
                        return;
                    }
                    else
                    {
                        // Any other command, such as RSET or NOOP, gets a plain success reply.
                        writer.WriteLine("250 OK");
                    }
                }
            }
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
