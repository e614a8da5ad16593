// Stand-in for System.Speech (Mono has no System.Speech.dll): the synthesizer the program calls speaks through
// Debian's espeak-ng where it is installed, and is silent where it is not. Recognition is declared only, as the
// program holds an engine field and never starts it.
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace System.Speech.Synthesis
{
    public sealed class SpeechSynthesizer : IDisposable
    {
        private Process speaking;

        /// <summary>The Windows voices the code names are not installed here; espeak-ng speaks in its own English voice.</summary>
        public void SelectVoice(string name) { }

        /// <summary>Starts speaking and returns at once; text said before is cut off, as one synthesizer speaks one text here.</summary>
        public void SpeakAsync(string textToSpeak)
        {
            Stop();
            try
            {
                speaking = Process.Start(new ProcessStartInfo("espeak-ng", "--stdin") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true, CreateNoWindow = true });
                speaking.BeginErrorReadLine();
                speaking.StandardInput.Write(textToSpeak);
                speaking.StandardInput.Close();
            }
            catch (Win32Exception) { speaking = null; }
        }

        private void Stop()
        {
            try { if (speaking != null && !speaking.HasExited) speaking.Kill(); } catch (InvalidOperationException) { }
            speaking?.Dispose();
            speaking = null;
        }

        public void Dispose() => Stop();
    }
}

namespace System.Speech.Recognition
{
    public class SpeechRecognitionEngine { }
}
