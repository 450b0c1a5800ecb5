// Starts IxdaNia on the phone stand-in and takes commands from standard input, one a line.
using PhoneHost;

var options = new PhoneOptions();
for (var i = 0; i < args.Length; i++)
{
    switch (args[i])
    {
        case "--offline": options.Offline = true; break;
        case "--folder": options.Folder = args[++i]; break;
        case "--version": options.Version = args[++i]; break;
        case "--build": options.Build = args[++i]; break;
    }
}

var phone = new Phone(options);
phone.Start();
phone.PrintScreen();
string line;
while ((line = options.Input.ReadLine()) != null && line.Trim() != "quit")
{
    if (line.Trim().Length == 0)
        continue;
    phone.Command(line);
    phone.PrintScreen();
}
