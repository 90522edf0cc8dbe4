/*
 * Runs an external program with no window and all three standard streams redirected; shell starts
 * it through shellp, reads all of its output, waits for it to exit and returns the text.
 */
using UnityEngine;

[System.Serializable]
public class HSQuery : MonoBehaviour {

	
	public static System.Diagnostics.Process shellp(string filename,string arguments) {
    System.Diagnostics.Process p = new System.Diagnostics.Process();
    p.StartInfo.Arguments = arguments;
    p.StartInfo.CreateNoWindow = true;
    // Stream redirection requires UseShellExecute to be false.
    p.StartInfo.UseShellExecute = false;
    p.StartInfo.RedirectStandardOutput = true;
    p.StartInfo.RedirectStandardInput  = true;
    p.StartInfo.RedirectStandardError  = true;
    p.StartInfo.FileName = filename;
    p.Start();
    return p;
}

public static string shell(string filename,string arguments) {
    System.Diagnostics.Process p = shellp(filename,arguments);
    // Output is read before WaitForExit so that a full output buffer cannot stall the child
    // process.
    string txt=p.StandardOutput.ReadToEnd();
    p.WaitForExit();
    return txt;
}
	
}
