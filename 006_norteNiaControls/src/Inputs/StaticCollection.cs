using System;
using System.Web.UI.WebControls;
using norteNia.Core.Security;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Web;
using System.Security.Cryptography;


namespace norteNia.Controls.Inputs
{
    /// <summary>
    /// Holds shared, lazily built dropdown lists. Each list is created once per process on first
    /// read and then reused by every page and request, so callers must not add, remove or change
    /// items in a returned collection.
    /// </summary>
    public class StaticCollection
    {
        /// <summary>
        /// The backing fields are null until the matching property is first read. The null check is
        /// not locked, so two first reads at the same time can each build a list, and the last one
        /// assigned wins.
        /// </summary>
        private static ListItemCollection titleList;
        private static ListItemCollection sexList;
        private static ListItemCollection daysList;
        private static ListItemCollection textdaysList;
        private static ListItemCollection monthList;
        private static ListItemCollection monthNameList;
        private static ListItemCollection yearList;
        private static ListItemCollection minuteList;
        private static ListItemCollection hourList;
        private static ListItemCollection paymentCycle;
        private static ListItemCollection quarterMinutes;
        private static ListItemCollection quarterMinutesHour;
        private static ListItemCollection evenNumbers;
        private static ListItemCollection radius;
        /// <summary>
        /// This field is public, so code outside the class can set it directly and bypass the lazy
        /// build in ShortHourList.
        /// </summary>
        public static  ListItemCollection shortHourList;
        private static ListItemCollection cargeRate;
        private static ListItemCollection responseType;
        private static ListItemCollection minHour;
        private static ListItemCollection permission;
        private static ListItemCollection loginUrl;

     
        public static ListItemCollection TitleList
        {
            get
            {
                // Built on first read only. Later reads return the same instance.
                if (titleList == null)
                {
                    ListItemCollection list = new ListItemCollection();
                    list.Add("Dr");
                    list.Add("Miss");
                    list.Add("Mr");
                    list.Add("Mrs");
                    list.Add("Ms");
                    titleList = list;
                }
                return titleList;
            }
        }

        public static ListItemCollection SexList
        {
            get
            {
                if (sexList == null)
                {
                    sexList = new ListItemCollection();
                    // Values are numeric codes, not the display text, so code that reads
                    // SelectedValue gets "2" or "1".
                    sexList.Add(new ListItem("Female","2"));
                    sexList.Add(new ListItem("Male","1"));
                }
                return sexList;
            }
        }
        public static ListItemCollection DayList
        {
          get
          {
              if (daysList == null)
              {
                  daysList = new ListItemCollection();
                  // This always lists 1 to 31 whatever the month is, so a date built from it still
                  // needs checking, for example 31 with month 2.
                  for (int i = 1; i <= 31; i++)
                  {
                      daysList.Add(i.ToString());
                  }

              }
              return daysList;
          }
        
        }

        public static ListItemCollection MonthNameList
        {
          get
          {
              if (monthNameList == null)
                  {
                  monthNameList = new ListItemCollection();
                      // The text is shown to users as written. The value is the month number from
                      // 1 to 12.
                      monthNameList.Add(new ListItem("January", "1"));
                      monthNameList.Add(new ListItem("Fabruary", "2"));
                      monthNameList.Add(new ListItem("March", "3"));
                      monthNameList.Add(new ListItem("April", "4"));
                      monthNameList.Add(new ListItem("May", "5"));
                      monthNameList.Add(new ListItem("June", "6"));
                      monthNameList.Add(new ListItem("July", "7"));
                      monthNameList.Add(new ListItem("August","8"));
                      monthNameList.Add(new ListItem("September", "9"));
                      monthNameList.Add(new ListItem("October", "10"));
                      monthNameList.Add(new ListItem("November", "11"));
                      monthNameList.Add(new ListItem("December", "12"));        
                  }
              return monthNameList;
          }

        }

        public static ListItemCollection MonthList
        {

          get
          {
              if (monthList == null)
              {
                  monthList = new ListItemCollection();
                      // The text is zero-padded but the value is not, so "01" shows with value
                      // "1".
                      monthList.Add(new ListItem("01", "1"));
                      monthList.Add(new ListItem("02", "2"));
                      monthList.Add(new ListItem("03", "3"));
                      monthList.Add(new ListItem("04", "4"));
                      monthList.Add(new ListItem("05", "5"));
                      monthList.Add(new ListItem("06", "6"));
                      monthList.Add(new ListItem("07", "7"));
                      monthList.Add(new ListItem("08", "8"));
                      monthList.Add(new ListItem("09", "9"));
                      monthList.Add(new ListItem("10", "10"));
                      monthList.Add(new ListItem("11", "11"));
                      monthList.Add(new ListItem("12", "12"));        
              }
              return monthList;
          }
        }
        
        public static ListItemCollection YearList
        {
          get
          {
              if (yearList == null)
              {
                  yearList = new ListItemCollection();
                  // The range is fixed at the first read, counting down from that year to 1920.
                  // For a first read in 2024 that gives 105 entries. Because the list is cached,
                  // it does not pick up a new year until the process restarts.
                  for (int i = DateTime.Today.Year; i >= 1920; i--)
                  {
                      yearList.Add(i.ToString());
                  }

              }
              return yearList;
          }
        }
        public static ListItemCollection MinuteList
        {
          get
          {
              if (minuteList == null)
              {
                  minuteList = new ListItemCollection();
                  // Values 0 to 59. Numbers below 10 get a leading zero for display, so i = 5
                  // shows as "05" with value "5".
                  for (int i = 0; i < 60; i ++)
                  {
                      string add = i.ToString();
                      if (i < 10)
                      {
                          add = "0" + add;
                      }
                      minuteList.Add(new ListItem(add, i.ToString()));
                  }

              }
              return minuteList;
          }

        }

        public static ListItemCollection HourList
        {
          get
          {
              if (hourList == null)
              {
                  hourList = new ListItemCollection();
                  // Values 0 to 23, zero-padded for display in the same way as MinuteList.
                  for (int i = 0; i < 24; i++)
                  {
                      string add = i.ToString();
                      if (i < 10)
                      {
                          add = "0" + add;
                      }
                      hourList.Add(new ListItem(add, i.ToString()));
                  }

              }

              return hourList;
          }
        
        }

        public static ListItemCollection ShortHourList
        {
          get
          {
              if (shortHourList == null)
              {
                  shortHourList = new ListItemCollection();
                  // Only three entries, "00", "01" and "02", with values 0 to 2. The i < 10 check
                  // is always true inside this loop.
                  for (int i = 0; i < 3; i++)
                  {
                      string add = i.ToString();
                      if (i < 10)
                      {
                          add = "0" + add;
                      }
                      shortHourList.Add(new ListItem(add, i.ToString()));
                  }

              }
              return shortHourList;
          }
        }
        
        public static ListItemCollection PaymentCycle
        {
            get
            {
                if (paymentCycle == null)
                {
                    paymentCycle = new ListItemCollection();
                    // Values are numeric codes, so stored data depends on this mapping.
                    paymentCycle.Add(new ListItem("Monthly", "1"));
                    paymentCycle.Add(new ListItem("Pre-Therapy", "2"));
                    paymentCycle.Add(new ListItem("Post-Therapy", "3"));
                }
                return paymentCycle;
            }
        
        }

        public static ListItemCollection TextDayList
        {
          get
          {
              if (textdaysList == null)
              {
                  textdaysList = new ListItemCollection();
                  // The first and last entries carry text labels but keep the numbers 1 and 31 as
                  // their values. Entries 2 to 30 use the number as both text and value.
                  textdaysList.Add(new ListItem("First", "1"));
                  for (int i = 2; i <= 30; i++)
                  {
                      textdaysList.Add(i.ToString());
                  }
                  textdaysList.Add(new ListItem("Last", "31"));

              }
              return textdaysList;
          }
        
        }

       

        public static ListItemCollection ChargeRate
        {

          get
          {
            if (cargeRate == null)
            {
                cargeRate = new ListItemCollection();
                cargeRate.Add(new ListItem("Hotel", "1"));
                cargeRate.Add(new ListItem("Corporate", "2"));
              
            }
            return cargeRate;
          }
        
        }

        public static ListItemCollection ResponseType
        {
          get
          {
            if(responseType==null)
            {
                responseType=new ListItemCollection();
                // Some of these texts end in a trailing space, so a match on Text must include it.
                // The values carry no space.
                responseType.Add(new ListItem("Checkbox ","1"));
                responseType.Add(new ListItem("Dropdown ","2"));
                responseType.Add(new ListItem("Option ", "3"));
                responseType.Add(new ListItem("Text","4"));
                responseType.Add(new ListItem("Text Area","5"));
            }
            return responseType;
          }
        
        }

        public static ListItemCollection QuarterMinutes
        {
          get
          {
            if(quarterMinutes==null)
            {
                quarterMinutes=new ListItemCollection();
                // Only the first entry has separate text and value ("00" and "0"). The others use
                // the same string for both.
                quarterMinutes.Add(new ListItem("00","0"));
                quarterMinutes.Add("15");
                quarterMinutes.Add("30");
                quarterMinutes.Add("45");
            }
            return quarterMinutes;
          }
        }

        public static ListItemCollection QuarterMinutesHour
        {
          get
          {
            if(quarterMinutesHour == null)
            {
                quarterMinutesHour = new ListItemCollection();
                quarterMinutesHour.Add(new ListItem("00", "0"));
                quarterMinutesHour.Add("15");
                quarterMinutesHour.Add("30");
                quarterMinutesHour.Add("45");
                // Same as QuarterMinutes with a "60" entry added, so five entries in all.
                quarterMinutesHour.Add("60");
            }
            return quarterMinutesHour;
          }
        
        }


        public static ListItemCollection EvenNumbers
        {
          get
          {
            if(evenNumbers==null)
            {
              evenNumbers = new ListItemCollection();
             // Even numbers from 2 to 52 inclusive, which gives 26 entries.
             for(int i=2;i<=52;i+=2)
             {
                 evenNumbers.Add(i.ToString());
             }
            }
           
            return evenNumbers; 
          }
        
        }


        public static ListItemCollection MinHour
        {

          get
          {
            if (minHour == null)
            {
                minHour = new ListItemCollection();
                // The value "1" is for minutes and "0" for hours. The order here does not follow
                // the numeric values.
                minHour.Add(new ListItem("mins", "1"));
                minHour.Add(new ListItem("hrs", "0"));               
            }
            return minHour;
          }
           
        }

        public static ListItemCollection Radius
        {

          get
          {
            if (radius == null)
            {
                radius = new ListItemCollection();
                // The steps are uneven, so a selected value may only be one of 1, 2, 3, 5, 10, 15
                // or 25.
                radius.Add(new ListItem("1", "1"));
                radius.Add(new ListItem("2", "2"));
                radius.Add(new ListItem("3", "3"));
                radius.Add(new ListItem("5", "5"));
                radius.Add(new ListItem("10", "10"));
                radius.Add(new ListItem("15", "15"));
                radius.Add(new ListItem("25", "25"));               
            }
            return radius;
          }
        }

        
       
        public static ListItemCollection Permission
        {
          get
          {
            if (permission == null)
            {
                permission = new ListItemCollection();
                // The text is the enum name and the value is its integer. Renaming an enum member
                // changes the displayed text, and renumbering it changes the stored values.
                permission.Add(new ListItem(PermissionTypes.Full.ToString(), ((int)PermissionTypes.Full).ToString()));
                permission.Add(new ListItem(PermissionTypes.Write.ToString(), ((int)PermissionTypes.Write).ToString()));
                permission.Add(new ListItem(PermissionTypes.Read.ToString(), ((int)PermissionTypes.Read).ToString()));
            }
            return permission;
          }
        }
        public static ListItemCollection LoginUrl
        {
            get
            {
                if (loginUrl == null)
                {
                    loginUrl = new ListItemCollection();
                    // These paths are relative and are used as both text and value.
                    loginUrl.Add(new ListItem("Login.aspx", "Login.aspx"));
                    loginUrl.Add(new ListItem("Admin/Login.aspx", "Admin/Login.aspx"));
                }
                return loginUrl;
            }
        }
      
        
       

    }
}
