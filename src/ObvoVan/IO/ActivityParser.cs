/*
 * Reads the activity XML file under resources\db with a forward-only XmlTextReader and groups its
 * entries into a Hashtable keyed by the date attribute. Each value in the table is an ArrayList of
 * ActivityDto in document order. The attributes of each element are read into locals, converted
 * where they are numeric, and copied into a new dto that is appended to the list for its date. The
 * reader is closed in a finally block, so a parse error still releases the file before the
 * exception reaches the caller.
 */
using System;
using System.Collections;
using System.Xml;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	public class ActivityParser
	{
		public ActivityParser()
		{
		}

		public static Hashtable Parse()
		{ 
			XmlTextReader reader = null;
			Hashtable activitiesByDate = new Hashtable();

			try 
			{
				reader = new XmlTextReader(DirInfo.GetExePath() + @"resources\db\activity.xml");
				reader.XmlResolver = null;
				reader.WhitespaceHandling = WhitespaceHandling.None;
				// MoveToContent stops on the root element and the loop's first Read moves past it,
				// so the root's own attributes are never read.
				reader.MoveToContent();
				bool isActivity = false;		

				while(reader.Read())
				{					
					if(reader.NodeType == XmlNodeType.Element)
					{
						if(reader.Name.Equals("actv"))
						{
							// The flag turns on at the first actv element and is not cleared, so
							// from then on each element reached is turned into a dto.
							isActivity=true;
						}	
					
						// These locals are reset for every element, so an attribute missing on one
						// entry leaves null, 0 or false rather than the previous entry's value.
						string date = null;						
						string day = null;
						string time = null;
						string notification = null;
						string contact = null;
						string description = null;

						int year = 0;
						int month = 0;
						int daay = 0;
						int hour = 0;
						int minute = 0;

						bool notify = false;

						while(reader.MoveToNextAttribute())
						{
							if(reader.Name.Equals("date"))
							{
								date = reader.Value.Trim();
							}
							if(reader.Name.Equals("day"))
							{
								day = reader.Value.Trim();
							}
							if(reader.Name.Equals("time"))
							{
								time = reader.Value.Trim();
							}
							if(reader.Name.Equals("notification"))
							{
								notification = reader.Value.Trim();
							}
							if(reader.Name.Equals("contact"))
							{
								contact = reader.Value.Trim();
							}
							if(reader.Name.Equals("description"))
							{
								description = reader.Value.Trim();
							}
							if(reader.Name.Equals("year"))
							{
								// int.Parse throws FormatException on a non-numeric value, which
								// ends the whole parse.
								year = int.Parse(reader.Value.Trim());
							}
							if(reader.Name.Equals("month"))
							{
								month = int.Parse(reader.Value.Trim());
							}
							if(reader.Name.Equals("daay"))
							{
								daay = int.Parse(reader.Value.Trim());
							}
							if(reader.Name.Equals("hour"))
							{
								hour = int.Parse(reader.Value.Trim());
							}
							if(reader.Name.Equals("minute"))
							{
								minute = int.Parse(reader.Value.Trim());
							}
							if(reader.Name.Equals("notify"))
							{
								string sNotify = reader.Value.Trim();
								// Only the exact, case-sensitive text True sets notify; true or
								// TRUE leave it false.
								if(sNotify.Equals("True"))
								{
									notify = true;
								}
								else 
								{
									notify = false;
								}
							}
						}

						if(isActivity)
						{							
							ActivityDto dto = new ActivityDto();
							dto.Date = date;
							dto.Day = day;
							dto.Time = time;
							dto.Notification = notification;
							dto.Contact = contact;
							dto.Description = description;

							dto.Year = year;
							dto.Month = month;
							dto.Daay = daay;
							dto.Hour = hour;
							dto.Minute = minute;
							dto.Notify = notify;
							
							// Each activity needs a date attribute, since Hashtable rejects a null
							// key in both Contains and Add.
							if(activitiesByDate.Contains(date))
							{							
								((IList)activitiesByDate[date]).Add(dto);																
							}
							else 
							{								
								IList group = new ArrayList();
								group.Add(dto);
								activitiesByDate.Add(date, group);
							}
						}
					}
				}
			} 
			finally 
			{
				if (reader != null) reader.Close();
			}
			return activitiesByDate;
		}

	}
}
