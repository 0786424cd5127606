/*
 * Starts or stops the wzcsvc Windows service by running the net command as a hidden child process.
 * Start and Stop differ only in the argument.
 */
using System;
using System.Diagnostics;

namespace WiFiFoFum.WiFi
{
    static public class WZC
    {
        static public void Start()
        {
            Process p = new Process();

            
            ProcessStartInfo pi = new ProcessStartInfo();
            pi.UseShellExecute = false;
            pi.RedirectStandardError = true;
            p.StartInfo = pi;  

                                
                                
            p.StartInfo.FileName = "net ";
            p.StartInfo.Arguments = "start wzcsvc";  
 
            
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden; 
            p.StartInfo.CreateNoWindow = true;
            p.Start();

            // ReadLine blocks until net writes an error line or closes its error stream; on a
            // clean run it yields null, which prints an empty line. Close then frees the handle
            // without waiting for net to exit.
            Console.WriteLine(p.StandardError.ReadLine());

            p.Close();
 
        }

        static public void Stop()
        {
            
            Process p = new Process();


            ProcessStartInfo pi = new ProcessStartInfo();
            pi.UseShellExecute = false;
            pi.RedirectStandardError = true;
            p.StartInfo = pi;  
            
            
            
            p.StartInfo.FileName = "net ";

            p.StartInfo.Arguments = "stop wzcsvc";
          
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden; 
            p.StartInfo.CreateNoWindow = true;
            p.Start();

            Console.WriteLine(p.StandardError.ReadLine());

            p.Close();

        }
    }
}
