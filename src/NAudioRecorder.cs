using System;
using NAudio.Wave;

namespace QuanoRix
{
    /// <summary>
    /// Records the microphone as 16 kHz 16-bit mono PCM into a WAV file and into waveBuffer.
    /// </summary>
    public class NAudioRecorder
    {
        private WaveInEvent waveSource = null;
        private WaveFileWriter waveFile = null;
        private string fileName = "";
        private readonly object locker = new object();
        // Replaced by a longer copy on every buffer, never changed in place, so a reader that
        // took the array keeps a consistent snapshot.
        public byte[] waveBuffer = new byte[0];

        public void SetFileName(string fileName)
        {
            this.fileName = fileName;
        }

        public void StartRec()
        {
            waveSource = new WaveInEvent();
            waveSource.WaveFormat = new WaveFormat(16000, 16, 1);
            waveSource.DataAvailable += new EventHandler<WaveInEventArgs>(waveSource_DataAvailable);
            waveFile = new WaveFileWriter(fileName, waveSource.WaveFormat);
            waveSource.StartRecording();
        }

        public void StopRec()
        {
            // The device is stopped outside the lock, so a buffer arriving meanwhile can finish.
            if (waveSource != null)
            {
                waveSource.StopRecording();
                waveSource.Dispose();
                waveSource = null;
            }
            lock (locker)
            {
                if (waveFile != null)
                {
                    waveFile.Dispose();
                    waveFile = null;
                }
            }
        }

        // Returns the audio the buffer held, so nothing recorded between the read and the clear is
        // lost.
        public byte[] clear_waveBuffer()
        {
            lock (locker)
            {
                byte[] taken = waveBuffer;
                waveBuffer = new byte[0];
                return taken;
            }
        }

        private void waveSource_DataAvailable(object sender, WaveInEventArgs e)
        {
            lock (locker)
            {
                byte[] buf = new byte[waveBuffer.Length + e.BytesRecorded];
                Buffer.BlockCopy(waveBuffer, 0, buf, 0, waveBuffer.Length);
                Buffer.BlockCopy(e.Buffer, 0, buf, waveBuffer.Length, e.BytesRecorded);
                waveBuffer = buf;
                if (waveFile != null)
                {
                    waveFile.Write(e.Buffer, 0, e.BytesRecorded);
                }
            }
        }
    }
}
