// Stands in for System.Speech.Synthesis (not in Mono): speaking is handed to espeak-ng, voices come from `espeak-ng --voices`.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;

namespace System.Speech.Recognition
{
    // Recognition is not used; this type only makes the namespace visible to other assemblies.
    internal static class NamespaceMarker { }
}

namespace System.Speech.Synthesis
{
    public class VoiceInfo
    {
        internal VoiceInfo(string name, string language) { Name = name; Culture = language; }
        public string Name { get; }
        /// <summary>
        /// Culture is the espeak-ng language code as a plain string in this stub, whereas
        /// System.Speech gives a CultureInfo.
        /// </summary>
        public string Culture { get; }
    }

    public class InstalledVoice
    {
        internal InstalledVoice(VoiceInfo info) { VoiceInfo = info; }
        public VoiceInfo VoiceInfo { get; }
        public bool Enabled { get; set; } = true;
    }

    public class SpeechSynthesizer : IDisposable
    {
        public static string Program = "espeak-ng";
        private readonly List<Process> m_running = new List<Process>();
        private string m_voice;

        /// <summary>Speed from -10 (slow) to 10 (fast), 0 is normal.</summary>
        public int Rate { get; set; }
        public int Volume { get; set; } = 100;

        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices()
        {
            var list = new List<InstalledVoice>();
            try
            {
                // Lines: "Pty Language       Age/Gender VoiceName          File                 Other Languages"
                foreach (var line in RunAndRead("--voices").Split('\n').Skip(1))
                {
                    var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length >= 4)
                        list.Add(new InstalledVoice(new VoiceInfo(parts[3], parts[1])));
                }
            }
            catch (Exception) { }
            return new ReadOnlyCollection<InstalledVoice>(list);
        }

        public void SelectVoice(string name)
        {
            var voice = GetInstalledVoices().FirstOrDefault(v => v.VoiceInfo.Name == name);
            if (voice == null) throw new ArgumentException("Voice not installed: " + name, nameof(name));
            m_voice = voice.VoiceInfo.Culture;   // espeak-ng picks a voice by its language code
        }

        /// <summary>
        /// Empty in this stub, since espeak-ng always plays to its own default output;
        /// System.Speech switches the synthesizer's output here.
        /// </summary>
        public void SetOutputToDefaultAudioDevice() { }

        public void Speak(string text)
        {
            var p = Start(text);
            p?.WaitForExit();
        }

        public void SpeakAsync(string text)
        {
            var p = Start(text);
            if (p != null) lock (m_running) m_running.Add(p);
        }

        public void SpeakAsyncCancelAll()
        {
            lock (m_running)
            {
                foreach (var p in m_running)
                    try { if (!p.HasExited) p.Kill(); } catch (Exception) { }
                m_running.Clear();
            }
        }

        public void Dispose() { SpeakAsyncCancelAll(); }

        internal string Arguments(string text)
        {
            // espeak-ng speaks at 175 words a minute; each Rate step is about 10 %.
            int wpm = (int)Math.Round(175 * Math.Pow(1.1, Math.Max(-10, Math.Min(10, Rate))));
            var args = "-s " + wpm + " -a " + Math.Max(0, Math.Min(100, Volume)) * 2;
            if (!string.IsNullOrEmpty(m_voice)) args += " -v \"" + m_voice.Replace("\"", "") + "\"";
            return args + " \"" + (text ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        private Process Start(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;
            try
            {
                var p = Process.Start(new ProcessStartInfo(Program, Arguments(text)) { UseShellExecute = false, CreateNoWindow = true, RedirectStandardError = true });
                p.ErrorDataReceived += (s, e) => { };
                p.BeginErrorReadLine();
                return p;
            }
            catch (Exception) { return null; }
        }

        private static string RunAndRead(string args)
        {
            using (var p = Process.Start(new ProcessStartInfo(Program, args) { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true }))
            {
                var s = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return s;
            }
        }
    }
}
