namespace GalriVia
{
    /// <summary>
    /// Fault knowledge base handed through the connector search (FTCircuit.FindConnectedConnectors);
    /// the search passes it on unchanged.
    /// </summary>
    public class KBFault
    {
    }
}
