// Replacement for the FMOD sound library, with the members that b4p.cs calls. A track's length is
// read for real by the NLayer (.mp3) and NVorbis (.ogg) decoders. Sound output is a device and is
// not rebuilt: a play clock stands in for it, and Position runs with that clock while playing.
namespace FMOD {
using System;
using System.Diagnostics;

public class FMOD {
	uint position;
	double rate;
	int volume=255;
	Stopwatch clock=new Stopwatch();

	// The track's length in samples per channel and in milliseconds.
	public uint Length1{get;private set;}
	public uint LengthMs{get;private set;}

	// 0 to 255; a value outside is held at its edge.
	public int Volume{
		get{return volume;}
		set{volume=Math.Max(0,Math.Min(255,value));}
	}

	// Opens the track, reads its length and starts the clock at 0. The file is not held open, and
	// "" only stops and releases the current track. A missing or undecodable file throws.
	public void Play(string file){
		clock.Reset();
		Length1=0;LengthMs=0;position=0;
		if(file==""){return;}
		if(file.EndsWith(".ogg",StringComparison.OrdinalIgnoreCase)){
			using(NVorbis.VorbisReader r=new NVorbis.VorbisReader(file)){rate=r.SampleRate;Length1=(uint)r.TotalSamples;}
		}else{
			using(NLayer.MpegFile m=new NLayer.MpegFile(file)){rate=m.SampleRate;Length1=(uint)(m.Length/4/m.Channels);}
		}
		if(Length1==0){throw new System.IO.InvalidDataException("No audio in "+file);}
		LengthMs=(uint)(Length1*1000d/rate);
		clock.Restart();
	}

	// Stops the clock; Position keeps the value it stopped at.
	public void Stop1(){
		position=Position;
		clock.Reset();
	}

	// In samples per channel, within 0 to Length1, so at the end it equals Length1.
	public uint Position{
		get{return (uint)Math.Min(Length1,position+clock.Elapsed.TotalSeconds*rate);}
		set{
			position=Math.Min(Length1,value);
			if(clock.IsRunning){clock.Restart();}
		}
	}
}
}
