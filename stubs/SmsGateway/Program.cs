// Stand-in for the SMS gateway, a phone that texts what it gets as
// GET {Server}:{Port}/sendsms?phone=...&text=... : it only prints each request's phone and text
// and answers 200. Listens on http://localhost:8080/, or on the port given as its argument.
using System;
using System.Net;

namespace SmsGateway
{
    class Program
    {
        static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "8080";
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("Escuchando en http://localhost:" + port + "/");
            while (true)
            {
                var context = listener.GetContext();
                Console.WriteLine(context.Request.QueryString["phone"] + ": " + context.Request.QueryString["text"]);
                context.Response.StatusCode = 200;
                context.Response.Close();
            }
        }
    }
}
