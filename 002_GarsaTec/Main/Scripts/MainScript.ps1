<#
    MainScript.ps1: the report run. The app's scheduled tasks start it in the app's folder:
        powershell.exe [-WindowStyle Hidden] -Command .\Main\Scripts\MainScript.ps1 -WriteToConsole:$true [-AdHoc]
    (-AdHoc from the Recurrence page's "run now" task). It reads the app's settings (GarsaTec.json in the
    per-user settings folder), signs in with the stored account, runs the Report.ps1 of each enabled template
    for each enabled site into Runs\<run>\Output, makes PDFs of the workbooks when asked, mails the reports,
    and last writes Runs\<run>\Output\Result.json, which the app's Overview reads. Runs\<run>\Log.txt keeps
    the run's log.
#>
param(
    [switch] $WriteToConsole,
    [switch] $AdHoc
)

$ErrorActionPreference = 'Stop'
$started = Get-Date
$status = 'Success'

# The folders as GlobalHelpers has them: the app's own folder (two levels above Main\Scripts) and the
# per-user settings and results folder.
$appFolder = Split-Path -Parent (Split-Path -Parent $PSScriptRoot)
$settingsFolder = [System.IO.Path]::Combine([Environment]::GetFolderPath('LocalApplicationData'), 'GarsaTec')
$runFolder = [System.IO.Path]::Combine($settingsFolder, 'Runs', $started.ToString('yyyy-MM-dd_HH-mm-ss'))
$outputFolder = [System.IO.Path]::Combine($runFolder, 'Output')
$logFile = [System.IO.Path]::Combine($runFolder, 'Log.txt')
[void][System.IO.Directory]::CreateDirectory($outputFolder)

function Write-RunLog
{
    param([string] $text)

    $line = (Get-Date).ToString('yyyy-MM-dd HH:mm:ss') + ' ' + $text
    [System.IO.File]::AppendAllText($logFile, $line + [Environment]::NewLine)
    if ($WriteToConsole)
    {
        Write-Host $line
    }
}

function Send-Reports
{
    param([string[]] $to, [string[]] $bcc, [string] $subject, [string[]] $attachments)

    $server = $settings.EmailServer
    if ($server.IsSMTPEnabled)
    {
        Send-SMTPEmail -listOfEmails $to -listOfBccEmails $bcc -subject $subject -body $body -attachments $attachments -smtpMailServer $server.EmailServerName -smtpFrom $server.FromEmailAddress -smtpPort $server.EmailServerPort -smtpUsername $server.EmailUserName -smtpPassword $server.EmailUserPasswordEncrypted -smtpUseSSL ([bool]$server.IsTLSEnabled)
    }
    else
    {
        Send-OutlookEmail -listOfEmails $to -listOfBccEmails $bcc -subject $subject -body $body -attachments $attachments
    }
    Write-RunLog "Mailed $($attachments.Count) file(s) to $($to -join ', ')."
}

try
{
    Write-RunLog ('Report run started (' + $(if ($AdHoc) { 'ad hoc' } else { 'scheduled' }) + ').')
    $settings = [System.IO.File]::ReadAllText([System.IO.Path]::Combine($settingsFolder, 'GarsaTec.json')) | ConvertFrom-Json

    $modulesFolder = [System.IO.Path]::Combine($PSScriptRoot, 'Modules')
    Import-Module ([System.IO.Path]::Combine($modulesFolder, 'Belnetia.UnityAPI.PowerShell', 'Belnetia.UnityAPI.PowerShell.dll'))
    Import-Module ([System.IO.Path]::Combine($modulesFolder, 'Belnetia.ExcelFileWrapper.PowerShell', 'Belnetia.ExcelFileWrapper.PowerShell.dll'))
    Import-Module ([System.IO.Path]::Combine($modulesFolder, 'EmailModule.psm1'))

    $account = $settings.Account
    $userCredentials = New-Object System.Management.Automation.PSCredential($account.UserName, (ConvertFrom-EncryptedPassword $account.PasswordEncrypted))
    $clientCredentials = New-Object System.Management.Automation.PSCredential($account.ClientId, (ConvertFrom-EncryptedPassword $account.ClientSecretEncrypted))
    $client = Get-UnityAPIClient -UserCredentials $userCredentials -ClientCredentials $clientCredentials -UserAgent 'BelnetiaUniversalReporterApp'
    Write-RunLog "Signed in as $($account.UserName)."

    # The settings keep a site's keycode; the endpoint calls need its id.
    $gsmSites = @((Get-UnityAPIConsoleGSMSites -UnityAPIClient $client -GsmKey $account.GSMKeycode).Sites)
    $sites = @($settings.Sites.SiteList | Where-Object { $_ -and $_.Enabled })
    $templates = @($settings.Reports.TemplateList | Where-Object { $_ -and $_.Enabled })
    Write-RunLog "$($sites.Count) site(s) and $($templates.Count) template(s) enabled."

    # The reporting period (Recurrence.ReportingPeriod): "last", a report made at the month's end, covers the
    # month of the run; "first" (and no setting) the month before the run.
    $dateFrom = (Get-Date -Day 1).Date.AddMonths($(if ($settings.Recurrence.ReportingPeriod -eq 'last') { 0 } else { -1 }))
    $dateTo = $dateFrom.AddMonths(1).AddSeconds(-1)

    $reports = @()
    foreach ($site in $sites)
    {
        $files = New-Object System.Collections.Generic.List[string]
        $reports += New-Object PSObject -Property @{ Site = $site; Files = $files }
        $gsmSite = $gsmSites | Where-Object { $_.AccountKeyCode -eq $site.SiteKeycode } | Select-Object -First 1
        if (-not $gsmSite)
        {
            Write-RunLog "Site '$($site.SiteName)' ($($site.SiteKeycode)) is not in the console; skipped."
            $status = 'Failed'
            continue
        }
        foreach ($template in $templates)
        {
            try
            {
                # The template's folder under this app's own Templates folder.
                $templateFolder = [System.IO.Path]::Combine($appFolder, 'Templates', @($template.FolderPath -split '[\\/]' | Where-Object { $_ })[-1])
                $name = $template.GeneratedReportNameAlias
                if (-not $name)
                {
                    $name = $template.ReportName
                }
                $name = "$name - $($site.SiteName)"
                if ($settings.Settings.HasKeycodeIncludeOptionEnabled)
                {
                    $name = "$name - $($site.SiteKeycode)"
                }
                foreach ($character in [System.IO.Path]::GetInvalidFileNameChars())
                {
                    $name = $name.Replace([string]$character, '_')
                }
                $outputFile = [System.IO.Path]::Combine($outputFolder, "$name.xlsx")

                & ([System.IO.Path]::Combine($templateFolder, 'Report.ps1')) -UnityAPIClient $client -GsmKey $account.GSMKeycode -SiteId $gsmSite.SiteId -SiteKeycode $site.SiteKeycode -SiteName $site.SiteName -DateFrom $dateFrom -DateTo $dateTo -OutputFile $outputFile | Out-Null
                $files.Add($outputFile)
                Write-RunLog "Wrote $outputFile."
            }
            catch
            {
                Write-RunLog "Report '$($template.ReportName)' for site '$($site.SiteName)' failed: $_"
                $status = 'Failed'
            }
        }
    }

    # PDFs through Excel, where the app's IsExcelInstalled would find it.
    if ($settings.Settings.AlwaysGeneratePDFs)
    {
        if ([type]::GetTypeFromProgID('Excel.Application'))
        {
            $excel = New-Object -ComObject Excel.Application
            $excel.DisplayAlerts = $false
            try
            {
                foreach ($report in $reports)
                {
                    foreach ($file in $report.Files.ToArray())
                    {
                        try
                        {
                            $pdf = [System.IO.Path]::ChangeExtension($file, 'pdf')
                            $workbook = $excel.Workbooks.Open($file)
                            $workbook.ExportAsFixedFormat(0, $pdf)
                            $workbook.Close($false)
                            $report.Files.Add($pdf)
                            Write-RunLog "Wrote $pdf."
                        }
                        catch
                        {
                            Write-RunLog "The PDF of $file failed: $_"
                            $status = 'Failed'
                        }
                    }
                }
            }
            finally
            {
                $excel.Quit()
            }
        }
        else
        {
            Write-RunLog 'Warning: Excel is not installed, so no PDFs were made.'
        }
    }

    # Each site's reports go to its customers when its e-mail is on, with the BCC list when that is on; a site
    # without customer e-mails sends to the BCC list when it is to be added to new sites. The recipient of the
    # Emails page gets all reports of the run in one mail.
    $emails = $settings.Emails
    $subject = $emails.EmailSubject
    if (-not $subject)
    {
        $subject = 'Belnetia Universal Reporter'
    }
    $body = $emails.EmailBody
    if (-not $body)
    {
        $body = 'The reports of the Belnetia Universal Reporter are attached.'
    }
    foreach ($report in $reports)
    {
        if ($report.Files.Count -eq 0)
        {
            continue
        }
        $to = @()
        $bcc = @()
        if ($report.Site.IsEmailEnabled -and $report.Site.CustomerEmails)
        {
            $to = @($report.Site.CustomerEmails)
            if ($emails.EnableEmailingBCCList -and $emails.BCCEmailRecipients)
            {
                $bcc = @($emails.BCCEmailRecipients)
            }
        }
        elseif ($emails.ShouldEmailBCCListOnNewSites -and $emails.BCCEmailRecipients -and -not $report.Site.CustomerEmails)
        {
            $to = @($emails.BCCEmailRecipients)
        }
        if ($to.Count -gt 0)
        {
            try
            {
                Send-Reports -to $to -bcc $bcc -subject "$subject - $($report.Site.SiteName)" -attachments $report.Files.ToArray()
            }
            catch
            {
                Write-RunLog "Mailing the reports of site '$($report.Site.SiteName)' failed: $_"
                $status = 'Failed'
            }
        }
    }
    $allFiles = @($reports | ForEach-Object { $_.Files })
    if ($emails.ToEmailRecipient -and $allFiles.Count -gt 0)
    {
        try
        {
            Send-Reports -to @($emails.ToEmailRecipient) -subject $subject -attachments $allFiles
        }
        catch
        {
            Write-RunLog "Mailing the reports to $($emails.ToEmailRecipient) failed: $_"
            $status = 'Failed'
        }
    }
}
catch
{
    Write-RunLog "Report run failed: $_"
    $status = 'Failed'
}

# Result.json as ResultReadingService reads it: Status (Success or Failed), Date, Duration (a TimeSpan as
# PowerShell serialises it) and Type ("adhoc" shows as Ad Hoc).
$result = New-Object PSObject -Property ([ordered]@{
    Status = $status
    Date = $started.ToString('o')
    Duration = (Get-Date) - $started
    Type = $(if ($AdHoc) { 'adhoc' } else { 'Scheduled' })
})
[System.IO.File]::WriteAllText([System.IO.Path]::Combine($outputFolder, 'Result.json'), ($result | ConvertTo-Json))
Write-RunLog "Report run finished: $status."
