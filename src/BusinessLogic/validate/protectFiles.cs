/*
 * Saves the last-used MC number to a text file by replacing each digit with a fixed
 * seven-character code. Reading it back maps each seven-character chunk to its digit. mcSave and
 * mcGet build the same ten-entry table in opposite directions, so the two tables must stay
 * identical. mcGet also publishes its result in Helper.starterMC.
 */
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Windows.Forms;

namespace ELNEBEX.BusinessLogic.validate
{
    public class protectFiles
    {
        private static Dictionary<int, string> number_to_code = new Dictionary<int, string>();
        private static Dictionary<string, int> code_to_number = new Dictionary<string, int>();
        /// <summary>
        /// Fixed path read by mcGet and overwritten whole by mcSave.
        /// </summary>
        public static string lastLoginMC = @"C:/TalneVik/Carriers/Carriers/elnebex_.txt";
        public static string mcGet(string _code_mc = "")
        {
            string result = "";
            code_to_number = new Dictionary<string, int>();
            code_to_number.Add("a5fgdr5", 0);
            code_to_number.Add("7f64gfr", 1);
            code_to_number.Add("hg76h09", 2);
            code_to_number.Add("jddfg97", 3);
            code_to_number.Add("wefof55", 4);
            code_to_number.Add("ey46t5y", 5);
            code_to_number.Add("dgh664y", 6);
            code_to_number.Add("h67tht5", 7);
            code_to_number.Add("46gh5g5", 8);
            code_to_number.Add("yru67t7", 9);
            int num_ = 0;
            // With no argument, the first line of the file is decoded. If the file is absent, the
            // input stays blank and the loop does not run.
            if (string.IsNullOrWhiteSpace(_code_mc) && File.Exists(lastLoginMC))
            {
                string[] lines_ = File.ReadAllLines(lastLoginMC);
                if (lines_.Length > 0)
                {
                    _code_mc = lines_[0].Trim();
                }
            }
            num_ = _code_mc.Length;
            int defaultCodeLength = 7;//len("a5ff50d")
            // Steps through the text seven characters at a time. A length that is not a multiple
            // of 7 makes the last Substring throw. A chunk missing from the table leaves
            // TryGetValue's default, so it reads as digit 0.
            for (int c = 0; c < num_; c = c + defaultCodeLength)
            {
                string c_code = _code_mc.Substring(c, defaultCodeLength);
                int number_;
                code_to_number.TryGetValue(c_code, out number_);
                result = result + number_.ToString();
            }

            Helper.starterMC = result;

            var xxDoc = Helper.doc_Destination;
            return result;
        }
        public static string mcSave(string _mc_code)
        {
            string result = "";
            number_to_code = new Dictionary<int, string>();
            number_to_code.Add(0, "a5fgdr5");
            number_to_code.Add(1, "7f64gfr");
            number_to_code.Add(2, "hg76h09");
            number_to_code.Add(3, "jddfg97");
            number_to_code.Add(4, "wefof55");
            number_to_code.Add(5, "ey46t5y");
            number_to_code.Add(6, "dgh664y");
            number_to_code.Add(7, "h67tht5");
            number_to_code.Add(8, "46gh5g5");
            number_to_code.Add(9, "yru67t7");

            // With no argument, the current carrier's Item1 is encoded instead.
            if (string.IsNullOrWhiteSpace(_mc_code) && Helper.carrier.Item1 != "")
            {
                _mc_code = Helper.carrier.Item1;
            }


            int num_ = _mc_code.Length;
            for (int c = 0; c < num_; c = c + 1)
            {
                string c_code = _mc_code.Substring(c, 1);
                string number_;
                // Every character must be a digit, because int.Parse throws on anything else. For
                // example, "42" produces the code for 4 followed by the code for 2.
                number_to_code.TryGetValue(int.Parse(c_code), out number_);
                result = result + number_.ToString();
            }

            var xxDoc = Helper.doc_Destination;
            System.IO.File.WriteAllText(lastLoginMC, result);
            return result;
        }
    }
}
