# SQL Server stand-in: TDS on 127.0.0.1:1433 for the table in the file given.
import re, socket, struct, sys

rows = [line.split('\t') for line in open(sys.argv[1]).read().splitlines()]
columns = rows.pop(0)
collation = bytes.fromhex('0904d00034')


def done(command, count):
    return struct.pack('<BHHQ', 0xFD, 0x10, command, count)


def select(table):
    reply = struct.pack('<BH', 0x81, len(columns))
    for name in columns:
        reply += struct.pack('<IHBH', 0, 8, 0xE7, 200) + collation + bytes([len(name)]) + name.encode('utf-16-le')
    reply += struct.pack('<BHBH', 0xA4, 3 + 2 * len(table), 1, len(table)) + table.encode('utf-16-le')
    reply += struct.pack('<BH', 0xA5, 3 * len(columns)) + b''.join(bytes([number + 1, 1, 8]) for number in range(len(columns)))
    for row in rows:
        reply += b'\xd1' + b''.join(struct.pack('<H', 2 * len(value)) + value.encode('utf-16-le') for value in row)
    return reply + done(0xC1, len(rows))


def update(message):
    values = [part[2:2 + part[0] + 256 * part[1]].decode('utf-16-le') for part in message.split(collation)[1:]]
    matching = [row for row in rows if row == values[-len(columns):]]
    for row in matching:
        for name, number in re.findall(r'\[(\w+)\] = @p(\d+)', values[0].split(' WHERE ')[0]):
            row[columns.index(name)] = values[1 + int(number)]
    print('\n'.join(map('\t'.join, [columns] + rows)), flush=True)
    return done(0xC5, len(matching))


server = socket.create_server(('127.0.0.1', 1433))
while True:
    connection = server.accept()[0]
    while packet := connection.recv(8000):
        message = packet[8:]
        if packet[0] == 0x12:
            reply = bytes.fromhex('0100060001ff02')
        elif packet[0] == 0x10:
            reply = bytes.fromhex('e3080007050904d0003400ad0a0001740000040000000000') + done(0, 0)
        elif packet[0] == 0x01:
            reply = select(message[message[0]:].decode('utf-16-le').split(' from ')[1].split()[0])
        else:
            reply = update(message)
        connection.sendall(struct.pack('>BBH4x', 4, 1, len(reply) + 8) + reply)
