using System;
using SOLDERA.NormalizeBI.Model;

/// <summary>
/// Loads the configuration file named on the command line, and prints what it read.
/// </summary>
class Program {
  static void Main(string[] args) {
    NBIConfig config = NBIConfigXML.LoadXml(args[0]);
    Console.WriteLine("Service RemotingPort: " + config.NBI.Service.RemotingPort);
    Console.WriteLine(NBIConfigXML.ToXML(config));
  }
}
