<#
    EmailModule.psm1: sends mail for the report run (MainScript.ps1) and for the Email server page's test
    (EmailServerPageViewModel), by SMTP or through Outlook. A list of e-mails may be an array, a
    comma-separated text, or both.
#>

# Turns the encrypted text the app stores (ApplicationSettingsModel_*.EncryptPassword: the Password
# element of a serialised PSCredential) back into a SecureString, the way DecryptPassword does.
function ConvertFrom-EncryptedPassword
{
    param([string] $passwordEncrypted)

    if ([string]::IsNullOrEmpty($passwordEncrypted))
    {
        return New-Object System.Security.SecureString
    }
    $xml = [xml][System.Management.Automation.PSSerializer]::Serialize((New-Object System.Management.Automation.PSCredential('dummy', (New-Object System.Security.SecureString))))
    $xml['Objs']['Obj']['Props'].SelectSingleNode('*[@N = "Password"]').InnerText = $passwordEncrypted
    return ([System.Management.Automation.PSSerializer]::Deserialize($xml.OuterXml)).Password
}

function Split-EmailList
{
    param([string[]] $listOfEmails)

    return @($listOfEmails | ForEach-Object { "$_".Split(',') } | ForEach-Object { $_.Trim() } | Where-Object { $_ })
}

function Send-SMTPEmail
{
    param(
        [Parameter(Mandatory = $true)] [string[]] $listOfEmails,
        [string] $subject,
        [string] $body,
        [Parameter(Mandatory = $true)] [string] $smtpMailServer,
        [Parameter(Mandatory = $true)] [string] $smtpFrom,
        [Parameter(Mandatory = $true)] [string] $smtpPort,
        [string] $smtpUsername,
        [string] $smtpPassword,
        [bool] $smtpUseSSL,
        [string[]] $listOfBccEmails,
        [string[]] $attachments
    )

    $message = New-Object System.Net.Mail.MailMessage
    $client = New-Object System.Net.Mail.SmtpClient($smtpMailServer, [int]$smtpPort)
    try
    {
        $message.From = $smtpFrom
        foreach ($email in (Split-EmailList $listOfEmails)) { $message.To.Add($email) }
        foreach ($email in (Split-EmailList $listOfBccEmails)) { $message.Bcc.Add($email) }
        $message.Subject = $subject
        $message.Body = $body
        foreach ($attachment in $attachments) { $message.Attachments.Add((New-Object System.Net.Mail.Attachment($attachment))) }

        $client.EnableSsl = $smtpUseSSL
        if (-not [string]::IsNullOrEmpty($smtpUsername))
        {
            $client.Credentials = New-Object System.Net.NetworkCredential($smtpUsername, (ConvertFrom-EncryptedPassword $smtpPassword))
        }
        $client.Send($message)
    }
    finally
    {
        $message.Dispose()
        $client.Dispose()
    }
}

# Outlook through COM (Windows, Outlook installed): the mail goes out from Outlook's default account.
function Send-OutlookEmail
{
    param(
        [Parameter(Mandatory = $true)] [string[]] $listOfEmails,
        [string] $subject,
        [string] $body,
        [string[]] $listOfBccEmails,
        [string[]] $attachments
    )

    $outlook = New-Object -ComObject Outlook.Application
    $mail = $outlook.CreateItem(0)
    $mail.To = (Split-EmailList $listOfEmails) -join ';'
    $mail.BCC = (Split-EmailList $listOfBccEmails) -join ';'
    $mail.Subject = $subject
    $mail.Body = $body
    foreach ($attachment in $attachments) { [void]$mail.Attachments.Add($attachment) }
    $mail.Send()
}

Export-ModuleMember -Function Send-SMTPEmail, Send-OutlookEmail, ConvertFrom-EncryptedPassword
