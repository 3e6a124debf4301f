/*
 * Supplies fixed option lists for form inputs, each as a ListItemCollection that web list controls
 * can bind to. The lists cover titles, dates, times, payment cycles, radii, permissions and login
 * pages. Every property follows the same pattern. On first read it builds a new collection and
 * stores it in its static backing field, and every later read returns that same instance. Because
 * the instances are shared by all callers in the application domain, adding, removing or
 * reordering items changes the list for every later caller. Items added by string have the same
 * text and value; the others pair a display text with a numeric value.
 */
using System;
using System.Web.UI.WebControls;
using norteNia.Core.Security;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Web;
using System.Security.Cryptography;


namespace norteNia.Controls.Inputs
{
    public class StaticCollection
    {
        /// <summary>
        /// Backing caches for the properties below. Each stays null until its property is first
        /// read, then keeps the built list for the life of the application domain.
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
        /// Unlike the other caches, this one is public, so code outside the class can read or
        /// replace the list that ShortHourList returns.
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
                if (titleList == null)
                {
                    ListItemCollection list = new ListItemCollection();
                    // Added by string, so each title's value equals its text; for example, "Dr"
                    // posts back as "Dr".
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
                    ListItemCollection list = new ListItemCollection();
                    // Values are codes rather than positions: Female, listed first, posts "2" and
                    // Male posts "1". Code that reads the selection must use the value, not the
                    // index.
                    list.Add(new ListItem("Female","2"));
                    list.Add(new ListItem("Male","1"));
                    sexList = list;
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
                  ListItemCollection list = new ListItemCollection();
                  // Gives 31 entries with text equal to value, "1" to "31", for every month;
                  // nothing here limits the day to the chosen month.
                  for (int i = 1; i <= 31; i++)
                  {
                      list.Add(i.ToString());
                  }

                  daysList = list;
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
                  ListItemCollection list = new ListItemCollection();
                      // Values are the unpadded month numbers 1 to 12, the same as in MonthList,
                      // so either list yields a value that parses to the same month.
                      list.Add(new ListItem("January", "1"));
                      list.Add(new ListItem("Fabruary", "2"));
                      list.Add(new ListItem("March", "3"));
                      list.Add(new ListItem("April", "4"));
                      list.Add(new ListItem("May", "5"));
                      list.Add(new ListItem("June", "6"));
                      list.Add(new ListItem("July", "7"));
                      list.Add(new ListItem("August","8"));
                      list.Add(new ListItem("September", "9"));
                      list.Add(new ListItem("October", "10"));
                      list.Add(new ListItem("November", "11"));
                      list.Add(new ListItem("December", "12"));        
                  monthNameList = list;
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
                  ListItemCollection list = new ListItemCollection();
                      // Text is zero-padded to two digits for display while the value stays
                      // unpadded; for example, "03" posts back as "3".
                      list.Add(new ListItem("01", "1"));
                      list.Add(new ListItem("02", "2"));
                      list.Add(new ListItem("03", "3"));
                      list.Add(new ListItem("04", "4"));
                      list.Add(new ListItem("05", "5"));
                      list.Add(new ListItem("06", "6"));
                      list.Add(new ListItem("07", "7"));
                      list.Add(new ListItem("08", "8"));
                      list.Add(new ListItem("09", "9"));
                      list.Add(new ListItem("10", "10"));
                      list.Add(new ListItem("11", "11"));
                      list.Add(new ListItem("12", "12"));        
                  monthList = list;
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
                  ListItemCollection list = new ListItemCollection();
                  // Counts down from the current year to 1920 inclusive, so the latest year comes
                  // first. The current year is read only when the list is first built, so the top
                  // entry stays fixed until the application domain restarts.
                  for (int i = DateTime.Today.Year; i >= 1920; i--)
                  {
                      list.Add(i.ToString());
                  }

                  yearList = list;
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
                  ListItemCollection list = new ListItemCollection();
                  // Pads single digits with a leading zero in the text only: i = 7 gives text "07"
                  // and value "7". The list covers "00" to "59".
                  for (int i = 0; i < 60; i ++)
                  {
                      string add = i.ToString();
                      if (i < 10)
                      {
                          add = "0" + add;
                      }
                      list.Add(new ListItem(add, i.ToString()));
                  }

                  minuteList = list;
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
                  ListItemCollection list = new ListItemCollection();
                  // Uses the same padding as MinuteList over 0 to 23, a 24-hour range: i = 9 gives
                  // text "09" and value "9".
                  for (int i = 0; i < 24; i++)
                  {
                      string add = i.ToString();
                      if (i < 10)
                      {
                          add = "0" + add;
                      }
                      list.Add(new ListItem(add, i.ToString()));
                  }

                  hourList = list;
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
                  ListItemCollection list = new ListItemCollection();
                  // Builds only three entries, with texts "00", "01", "02" and values "0", "1",
                  // "2". Every i here is below 10, so each text gets the leading zero.
                  for (int i = 0; i < 3; i++)
                  {
                      string add = i.ToString();
                      if (i < 10)
                      {
                          add = "0" + add;
                      }
                      list.Add(new ListItem(add, i.ToString()));
                  }

                  shortHourList = list;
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
                    ListItemCollection list = new ListItemCollection();
                    // Values 1 to 3 follow list order.
                    list.Add(new ListItem("Monthly", "1"));
                    list.Add(new ListItem("Pre-Therapy", "2"));
                    list.Add(new ListItem("Post-Therapy", "3"));
                    paymentCycle = list;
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
                  ListItemCollection list = new ListItemCollection();
                  // The first and last entries show words but keep numeric values, so the list
                  // still posts "1" to "31". "First" posts "1", "Last" posts "31", and 2 to 30 in
                  // between have text equal to value.
                  list.Add(new ListItem("First", "1"));
                  for (int i = 2; i <= 30; i++)
                  {
                      list.Add(i.ToString());
                  }
                  list.Add(new ListItem("Last", "31"));

                  textdaysList = list;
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
                ListItemCollection list = new ListItemCollection();
                // Values "1" and "2" follow list order.
                list.Add(new ListItem("Hotel", "1"));
                list.Add(new ListItem("Corporate", "2"));
              
                cargeRate = list;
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
                ListItemCollection list = new ListItemCollection();
                // Some texts end with a space, which is part of the displayed text; values 1 to 5
                // follow list order.
                list.Add(new ListItem("Checkbox ","1"));
                list.Add(new ListItem("Dropdown ","2"));
                list.Add(new ListItem("Option ", "3"));
                list.Add(new ListItem("Text","4"));
                list.Add(new ListItem("Text Area","5"));
                responseType = list;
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
                ListItemCollection list = new ListItemCollection();
                // Only the first entry has a separate value: text "00" posts "0". The rest are
                // added by string, so the four values parse as 0, 15, 30 and 45.
                list.Add(new ListItem("00","0"));
                list.Add("15");
                list.Add("30");
                list.Add("45");
                quarterMinutes = list;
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
                ListItemCollection list = new ListItemCollection();
                // Same as QuarterMinutes plus a fifth entry "60", so the values run from 0 to 60
                // in steps of 15.
                list.Add(new ListItem("00", "0"));
                list.Add("15");
                list.Add("30");
                list.Add("45");
                list.Add("60");
                quarterMinutesHour = list;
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
              ListItemCollection list = new ListItemCollection();
             // Steps by 2 from 2 to 52 inclusive, giving 26 entries with text equal to value.
             for(int i=2;i<=52;i+=2)
             {
                 list.Add(i.ToString());
             }
              evenNumbers = list;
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
                ListItemCollection list = new ListItemCollection();
                // Values do not follow list order: "mins" posts "1" and "hrs" posts "0".
                list.Add(new ListItem("mins", "1"));
                list.Add(new ListItem("hrs", "0"));               
                minHour = list;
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
                ListItemCollection list = new ListItemCollection();
                // Texts equal values, and the steps between them are uneven: 1, 2, 3, 5, 10, 15,
                // 25.
                list.Add(new ListItem("1", "1"));
                list.Add(new ListItem("2", "2"));
                list.Add(new ListItem("3", "3"));
                list.Add(new ListItem("5", "5"));
                list.Add(new ListItem("10", "10"));
                list.Add(new ListItem("15", "15"));
                list.Add(new ListItem("25", "25"));               
                radius = list;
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
                ListItemCollection list = new ListItemCollection();
                // Each entry uses the PermissionTypes member name as its text and that member's
                // integer as its value, in the order Full, Write, Read. Renaming or renumbering
                // those members changes what is shown and what is posted.
                list.Add(new ListItem(PermissionTypes.Full.ToString(), ((int)PermissionTypes.Full).ToString()));
                list.Add(new ListItem(PermissionTypes.Write.ToString(), ((int)PermissionTypes.Write).ToString()));
                list.Add(new ListItem(PermissionTypes.Read.ToString(), ((int)PermissionTypes.Read).ToString()));
                permission = list;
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
                    ListItemCollection list = new ListItemCollection();
                    // Text and value are the same relative page path, one at the root and one
                    // under Admin.
                    list.Add(new ListItem("Login.aspx", "Login.aspx"));
                    list.Add(new ListItem("Admin/Login.aspx", "Admin/Login.aspx"));
                    loginUrl = list;
                }
                return loginUrl;
            }
        }
      
        
       

    }
}
