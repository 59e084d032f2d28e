/*
 * Plain data holder for one user record, with an integer ID, credential and contact strings, a
 * gender identifier held as text, and two short numeric settings.
 */
using System;
namespace App2
{
    internal class Employee
    {
        
        public int ID
        {
            get;
            set;
        }
        public string UserName
        {
            get;
            set;
        }
        public string Password
        {
            get;
            set;
        }
        public string ContactNo
        {
            get;
            set;
        }
        public string GenderId
        {
            get;
            set;
        }
        /// <summary>
        /// Int16 limits these values to -32768 through 32767.
        /// </summary>
        public Int16 SSlider
        {
            get;
            set;
        }
        public Int16 SStepper
        {
            get;
            set;
        }
        public Employee()
        {

        }
    }
}
