using System;

namespace GpsRead
{
	public class NmeaParser
	{
		private string nmeaDump="";
		
		public NmeaParser()
		{
			GGA=new GpGga();
			GSA=new GpGsa();
			GSV=new GpGsv();
			RMC=new GpRmc();
			UNK=new GpUnknown();
		}
		public string NmeaDump
		{
			get
			{
				return nmeaDump;
			}
			set
			{
				nmeaDump+=value;
			}
		}
		const string splitStrings="\n";
		public GpGga GGA;
		public GpGsa GSA;
		public GpGsv GSV;
		public GpRmc RMC;
		public GpUnknown UNK;

		public void ParseCodes()				//this function will parse the result and break up each line
		{
			string []lines=NmeaDump.Split(splitStrings.ToCharArray());
			
			for(int i=0;i<lines.Length-1;i++)	// the last piece has no newline yet
			{	
				string strCode=lines[i];
				if(strCode.Length>6 & strCode.StartsWith("$GP"))
				{
					string msg=strCode.Substring(3,3);

					switch( msg )
					{
						case "GGA":
							GGA.Code=strCode;
							GGA.Parse();
							break;
						case "GSA":
							GSA.Code=strCode;
							GSA.Parse();
							break;
						case "GSV":
							GSV.Code=strCode;
							GSV.Parse();
							break;
						case "RMC":
							RMC.Code=strCode;
							RMC.Parse();
							break;
						default:
							UNK.Code=strCode;
							break;
					}//switch
				}//if
			}//for

			nmeaDump=lines[lines.Length-1]; // keep the unfinished rest for the next call
		}
		
		public override string ToString()
		{
			return GGA.ToString() + "\r\n" + GSA.ToString() + "\r\n" + GSV.ToString() + "\r\n"
				+ RMC.ToString() + "\r\n";
		}
	}

}
