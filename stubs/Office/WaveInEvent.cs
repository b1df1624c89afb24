// Plain stand-in for the microphone (NAudio.Wave.WaveInEvent, which on Windows comes from
// NAudio.WinMM), written for this add-in. It is not the real library. It feeds 16 kHz 16-bit mono
// PCM read from the WAV file named by the environment variable QUANORIX_MICROPHONE_WAV, in real
// time (one buffer every BufferMilliseconds), then silence; only silence when the variable is unset.
using System;
using System.Diagnostics;
using System.Threading;
using NAudio.Wave.SampleProviders;

namespace NAudio.Wave
{
    public class WaveInEvent : IWaveIn
    {
        readonly SynchronizationContext syncContext = SynchronizationContext.Current;
        volatile bool recording;
        Thread thread;
        WaveFileReader reader;

        public WaveFormat WaveFormat { get; set; } = new WaveFormat(16000, 16, 1);
        public int BufferMilliseconds { get; set; } = 100;
        public int DeviceNumber { get; set; }
        public event EventHandler<WaveInEventArgs> DataAvailable;
        public event EventHandler<StoppedEventArgs> RecordingStopped;

        public void StartRecording()
        {
            if (recording) return;
            IWaveProvider source = null;
            string wav = Environment.GetEnvironmentVariable("QUANORIX_MICROPHONE_WAV");
            if (!string.IsNullOrEmpty(wav))
            {
                reader = new WaveFileReader(wav);
                var f = reader.WaveFormat;
                if (f.Encoding == WaveFormatEncoding.Pcm && f.SampleRate == 16000 && f.BitsPerSample == 16 && f.Channels == 1)
                    source = reader;
                else
                {
                    // Simple conversion of other PCM/float files: to mono, to 16 kHz, to 16 bit.
                    ISampleProvider sp = reader.ToSampleProvider();
                    if (sp.WaveFormat.Channels == 2) sp = sp.ToMono();
                    if (sp.WaveFormat.SampleRate != 16000) sp = new WdlResamplingSampleProvider(sp, 16000);
                    source = sp.ToWaveProvider16();
                }
            }
            recording = true;
            thread = new Thread(() => Record(source)) { IsBackground = true };
            thread.Start();
        }

        void Record(IWaveProvider source)
        {
            Exception error = null;
            try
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
                        if (got < bytes) source = null;
                    }
                    var h = DataAvailable;
                    if (h != null) h(this, new WaveInEventArgs(buffer, bytes));
                }
            }
            catch (Exception e) { error = e; }
            recording = false;
            if (reader != null) { reader.Dispose(); reader = null; }
            var stopped = RecordingStopped;
            if (stopped == null) return;
            var args = new StoppedEventArgs(error);
            if (syncContext == null) stopped(this, args);
            else syncContext.Post(_ => stopped(this, args), null);
        }

        public void StopRecording() { recording = false; }

        public void Dispose() { StopRecording(); }
    }
}
