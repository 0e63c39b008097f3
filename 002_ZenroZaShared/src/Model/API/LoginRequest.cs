namespace ZenroZa.Shared.Model.API
{
    /// <summary>
    /// Sent by a machine to log in, optionally asking for an activation key.
    /// </summary>
    public class LoginRequest
    {
        //Machine id
        public string MachineID { get; set; }
        //New Machine id if this is a request to change
        public string NewMachineID { get; set; }
        public bool RequestActivationKey { get; set; }
        public string MachineName { get; set; }
    }
}
