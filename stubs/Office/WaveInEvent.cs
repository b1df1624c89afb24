// Plain stand-in for the microphone (NAudio.Wave.WaveInEvent, which on Windows comes from
// NAudio.WinMM), written for this add-in. It is not the real library. It feeds the 16 kHz 16-bit
// mono PCM of the WAV file named by the environment variable QUANORIX_MICROPHONE_WAV, in real
// time (one buffer every 100 ms), then silence; only silence when the variable is unset.
using System;
using System.Diagnostics;
using System.Threading;

namespace NAudio.Wave
{
    public class WaveInEvent : IDisposable
    {
        const int BufferMilliseconds = 100;
        volatile bool recording;

        public WaveFormat WaveFormat { get; set; } = new WaveFormat(16000, 16, 1);
        public event EventHandler<WaveInEventArgs> DataAvailable;

        public void StartRecording()
        {
            if (recording) return;
            string wav = Environment.GetEnvironmentVariable("QUANORIX_MICROPHONE_WAV");
            WaveFileReader source = string.IsNullOrEmpty(wav) ? null : new WaveFileReader(wav);
            recording = true;
            new Thread(() => Record(source)) { IsBackground = true }.Start();
        }

        void Record(WaveFileReader source)
        {
            int bytes = 16000 * 2 * BufferMilliseconds / 1000;
            var clock = Stopwatch.StartNew();
            for (long n = 1; recording; n++)
            {
                long wait = n * BufferMilliseconds - clock.ElapsedMilliseconds;
                if (wait > 0) Thread.Sleep((int)wait);
                if (!recording) break;
                var buffer = new byte[bytes];
                if (source != null)
                {
                    int got = 0, r;
                    while (got < bytes && (r = source.Read(buffer, got, bytes - got)) > 0) got += r;
                    if (got < bytes) { source.Dispose(); source = null; }
                }
                var h = DataAvailable;
                if (h != null) h(this, new WaveInEventArgs(buffer, bytes));
            }
            if (source != null) source.Dispose();
        }

        public void StopRecording() { recording = false; }

        public void Dispose() { StopRecording(); }
    }
}
